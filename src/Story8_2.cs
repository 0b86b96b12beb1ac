/*
 * Fills nine UILabel fields in Start, mostly from TextManager lookups, with one fixed English
 * literal and one label combining two lookups.
 */
using UnityEngine;

public class Story8_2 : MonoBehaviour {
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
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_2");
		// Label3, Label4 and Label5 all start with the Prologue10 text.
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
		// Builds Prologue10, a newline, then Story8_2_3 in parentheses, giving a two-line label.
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10")+"\n("+HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_3")+")";
		// Set without a lookup, so this text is not localized.
		this.Label6.text = "What?";
		this.Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_4");
		this.Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_5");
		this.Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_2_6");
	}
	
	void Update () {
	}
}
