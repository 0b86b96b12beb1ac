/*
 * Fills eight UILabel fields with text from TextManager in Start, one key per label.
 */
using UnityEngine;

public class Story6_1 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	public UILabel Label7;
	public UILabel Label8;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_2");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_3");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_4");
		// Prologue10 sits between Story6_1_4 and Story6_1_5, so Label6 to Label8 carry keys 6_1_5
		// to 6_1_7, one number below their label index.
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_5");
		this.Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_6");
		this.Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_1_7");
	}
	
	/// <summary>
	/// Empty; the labels are never refreshed after Start.
	/// </summary>
	void Update () {
	}
}
