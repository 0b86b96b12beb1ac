/*
 * Sets six UILabel fields from TextManager lookups once in Start.
 */
using UnityEngine;

public class Story4 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;

	// Use this for initialization
	void Start () {
		// Uses Story2 and Story1_5 keys, not keys named for Story4, so edits to those table
		// entries change this popup too.
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story1_5");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_2");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_3");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_4");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story2_5");
	}
	
	/// <summary>
	/// Empty, so the labels keep whatever Start assigned.
	/// </summary>
	void Update () {
	}
}
