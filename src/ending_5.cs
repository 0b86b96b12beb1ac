/*
 * Sets five UILabel fields in Start, LabelN taking Ending5_N for N from 1 to 5, one TextManager
 * lookup each.
 */
using UnityEngine;

public class ending_5 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending5_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending5_2");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending5_3");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending5_4");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending5_5");
	}
	
	/// <summary>
	/// Empty; no text is set after Start.
	/// </summary>
	void Update () {
	}
}
