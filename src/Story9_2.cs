/*
 * Sets ten UILabel fields in Start, nine from TextManager lookups and one from a literal.
 */
using UnityEngine;

public class Story9_2 : MonoBehaviour {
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
	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
		// Label3 and Label4 take 9_2_3 and 9_2_2 in crossed order, as do Label8 and Label9 with
		// 9_2_7 and 9_2_6.
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_3");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_2");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_4");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_5");
		// Literal text, not localized; no Story9_2 key fills this slot.
		this.Label7.text = "...?";
		this.Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_7");
		this.Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_6");
		this.Label10.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story9_2_8");
	}
	
	/// <summary>
	/// Empty; labels stay as Start left them.
	/// </summary>
	void Update () {
	}
}
