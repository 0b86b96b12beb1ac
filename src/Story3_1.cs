/*
 * Fills six UILabel fields with text looked up by key from the TextManager singleton, once when
 * Unity calls Start; nothing updates them afterwards.
 */
using UnityEngine;

public class Story3_1 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_1");
		// Reuses a key from the Story2_1 set rather than one of this popup's own keys.
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1_3");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_2");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_3");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_4");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_5");
	}
	
	void Update () {
	}
}
