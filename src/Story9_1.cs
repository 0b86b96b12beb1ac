/*
 * Fills fourteen UILabel fields with localized text in Start, one TextManager lookup per label
 * except Label5, which joins two lookups. Start runs once before the first frame, so the labels
 * and the TextManager instance must exist by then.
 */
using UnityEngine;

public class Story9_1 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	public UILabel Label7;
	public UILabel Label8;
	public UILabel Label9;
	public UILabel Label10;
	public UILabel Label11;
	public UILabel Label12;
	public UILabel Label13;
	public UILabel Label14;
	
	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_1");
		// Uses the sub-key Story9_1_1_1, which shifts numbering so Label3 onward use keys one
		// below their label index.
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_1_1");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_2");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_3");
		// Same pattern as Story8_2: Prologue10, a newline, then Story9_1_4 in parentheses; if
		// either entry changes, this label's two lines change with it.
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10")+"\n("+HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_4")+")";
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_5");
		this.Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_6");
		this.Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_7");
		this.Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_8");
		this.Label10.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_9");
		this.Label11.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_10");
		this.Label12.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_11");
		this.Label13.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_12");
		this.Label14.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_1_13");
	}
	
	/// <summary>
	/// Empty; no per-frame work.
	/// </summary>
	void Update () {
	}
}
