/*
 * Assigns five UILabel fields localized text in Start, each by one TextManager key lookup.
 */
using UnityEngine;

public class Story4_1 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_1_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_1_2");
		// Looks up Story4_1_1 again, so Label3 shows the same text as Label1.
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_1_1");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_1_3");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Story4_1_4");
	}
	
	void Update () {
	}
}
