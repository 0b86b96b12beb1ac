/*
 * Sets six UILabel fields in Start by calling GetText with the same empty key each time, so all
 * six receive the result of one identical lookup.
 */
using UnityEngine;

public class Story5 : MonoBehaviour {
	public UILabel Label1;
	public UILabel Label2;
	public UILabel Label3;
	public UILabel Label4;
	public UILabel Label5;
	public UILabel Label6;

	// Use this for initialization
	void Start () {
		this.Label1.text = HDTextLanguage.TextManager.instance.GetText("");
		this.Label2.text = HDTextLanguage.TextManager.instance.GetText("");
		this.Label3.text = HDTextLanguage.TextManager.instance.GetText("");
		this.Label4.text = HDTextLanguage.TextManager.instance.GetText("");
		this.Label5.text = HDTextLanguage.TextManager.instance.GetText("");
		this.Label6.text = HDTextLanguage.TextManager.instance.GetText("");
	}
	
	/// <summary>
	/// Does nothing per frame; text is set only in Start.
	/// </summary>
	void Update () {
	}
}
