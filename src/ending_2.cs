/*
 * Sets eight UILabel fields from TextManager lookups in Start; there is no Label5 field, so the
 * numbering jumps from Label4 to Label6.
 */
using UnityEngine;

public class ending_2 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label6;
	public UILabel Label7;
	public UILabel Label8;
	public UILabel Label9;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_2");
		// Borrows Story3_1_3 here and Prologue10 next from the story popups, so edits to those
		// entries also show here.
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story3_1_3");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
		// Ending2 keys resume here at Ending2_3.
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_3");
		this.Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_4");
		this.Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_5");
		this.Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending2_6");
	}
	
	void Update () {
	}
}
