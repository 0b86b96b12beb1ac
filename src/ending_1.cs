/*
 * Fills seven UILabel fields in Start: five from Ending1 keys through TextManager and two from
 * fixed punctuation literals.
 */
using UnityEngine;

public class ending_1 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	public UILabel Label7;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending1_1");
		// Literals here and on Label6 skip the lookup, so they read the same in every language.
		this.Label2.text = "!!!";
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending1_2");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending1_3");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending1_4");
		this.Label6.text = "!!?";
		this.Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending1_5");
	}
	
	void Update () {
	}
}
