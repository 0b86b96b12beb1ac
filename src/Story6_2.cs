/*
 * Sets five UILabel fields from TextManager lookups in Start.
 */
using UnityEngine;

public class Story6_2 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_2_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_2_2");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_2_3");
		// Jumps from Story6_2_3 to Story6_2_5; the 6_2_4 key is not looked up here.
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_2_5");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story6_2_6");
	}
	
	/// <summary>
	/// Empty per-frame hook; Start alone sets the text.
	/// </summary>
	void Update () {
	}
}
