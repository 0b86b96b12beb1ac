/*
 * Fills nine UILabel fields in Start; seven get TextManager lookups and two get a fixed ellipsis
 * literal.
 */
using UnityEngine;

public class Story7_2 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	public UILabel Label7;
	public UILabel Label8;
	public UILabel Label9;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_1");
		// Literals skip GetText, so Label2 and Label3 show the same three dots in every language.
		this.Label2.text = "...";
		this.Label3.text = "...";
		// Keys resume here at 7_2_2, so Label4 to Label9 use keys two numbers below their label
		// index.
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_2");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_3");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_4");
		this.Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_5");
		this.Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_6");
		this.Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story7_2_7");
	}
	
	void Update () {
	}
}
