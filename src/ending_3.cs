/*
 * Sets eight UILabel fields from TextManager in Start; Label1 takes Prologue10 and Label2 to
 * Label8 take Ending3_1 to Ending3_7 in order.
 */
using UnityEngine;

public class ending_3 : MonoBehaviour {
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
		// Sharing Prologue10 ties this label to the same table entry used by the story popups.
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_1");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_2");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_3");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_4");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_5");
		this.Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_6");
		this.Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending3_7");
	}
	
	/// <summary>
	/// Empty; no text changes after Start.
	/// </summary>
	void Update () {
	}
}
