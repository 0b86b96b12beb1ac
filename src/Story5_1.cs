/*
 * Fills seven UILabel fields with localized text from TextManager once in Start.
 */
using UnityEngine;

public class Story5_1 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	public UILabel Label7;

	// Use this for initialization
	void Start () {
		// Keys are crossed: Label1 takes Story5_1_2 and Label2 takes Story5_1_1.
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_2");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_1");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_3");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_4");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_5");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story5_1_6");
		// Appends a literal question mark after the Prologue10 lookup, so the mark is added in
		// every language.
		this.Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10")+"?";
	}
	
	void Update () {
	}
}
