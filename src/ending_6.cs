/*
 * Sets three UILabel fields in Start, LabelN taking Ending6_N for N from 1 to 3 through
 * TextManager lookups; no further updates occur.
 */
using UnityEngine;

public class ending_6 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	
	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending6_1");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending6_2");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("StoryPopup_Ending6_3");
	}
	
	void Update () {
	}
}
