/*
 * Sets ten UILabel fields to localized text in Start, one TextManager lookup per label except one
 * built from two lookups; the labels must be assigned and the TextManager instance must exist
 * before Start runs.
 */
using UnityEngine;

public class Story3_2 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label2_1;
	public UILabel Label2_2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	public UILabel Label7;
	public UILabel Label8;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_1");
		// Joins Story3_2_2 and Story3_2_3 with a newline, so Label2 shows two lines; Label2_1 and
		// Label2_2 below show the second part alone.
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_2")+"\n"+HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_3");
		this.Label2_1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_3");
		this.Label2_2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_3");
		// Shares the Story2_1_3 key with Story3_1.
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1_3");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_4");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_5");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_6");
		this.Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_7");
		this.Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_2_8");
	}
	
	void Update () {
	}
}
