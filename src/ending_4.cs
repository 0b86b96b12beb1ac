/*
 * Sets seven UILabel fields from Ending4 keys in Start; Label4 does not exist, so Label5 to Label8
 * take Ending4_4 to Ending4_7.
 */
using UnityEngine;

public class ending_4 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label5;
	public UILabel Label6;
	public UILabel Label7;
	public UILabel Label8;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_2");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_3");
		// Keys keep counting across the missing Label4, so each later label's key is one below its
		// index.
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_4");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_5");
		this.Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_6");
		this.Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending4_7");
	}
	
	void Update () {
	}
}
