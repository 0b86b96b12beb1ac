/*
 * Sets six UILabel fields in Start, five from TextManager lookups and one from a fixed literal.
 */
using UnityEngine;

public class Story4_2 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_2_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Prologue10");
		// A literal string bypasses the lookup, so it shows unchanged in every language.
		this.Label3.text = "!?$%";
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_2_3");
		// Label4 takes 4_2_3 and Label5 takes 4_2_2.
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_2_2");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_2_4");
	}

	void Update () {
	}
}
