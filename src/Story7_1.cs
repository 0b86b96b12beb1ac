/*
 * Sets five UILabel fields, including Label3_1, from TextManager lookups in Start.
 */
using UnityEngine;

public class Story7_1 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label3_1;
	public UILabel Label4;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_1_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_1_2");
		// Label3 takes 7_1_4 and Label3_1 takes 7_1_3, so the key order does not follow the field
		// order.
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_1_4");
		this.Label3_1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_1_3");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_1_5");
	}
	
	void Update () {
	}
}
