/*
 * Sets nine UILabel fields to localized text when Unity calls Start, mapping LabelN to key
 * Story8_1_N for N from 1 to 9, so adding a line means adding both a field and a matching key.
 */
using UnityEngine;

public class Story8_1 : MonoBehaviour {
	/// <summary>
	/// Each label must be assigned in the inspector; an unassigned one makes its assignment in
	/// Start throw and stops the rest of Start.
	/// </summary>
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;
	public UILabel Label7;
	public UILabel Label8;
	public UILabel Label9;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_2");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_3");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_4");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_5");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_6");
		this.Label7.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_7");
		this.Label8.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_8");
		this.Label9.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story8_1_9");
	}
	
	void Update () {
	}
}
