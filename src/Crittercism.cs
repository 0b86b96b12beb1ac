/*
 * Initializes CrittercismAndroid with appID and a "Development" version name on Awake, then
 * destroys this component.
 */
using UnityEngine;
public class Crittercism : MonoBehaviour
{	
    private const string appID = "YOUR_CRITTERCISM_APP_ID";

	void Awake ()
	{
		CrittercismConfig config = new CrittercismConfig();
		config.SetCustomVersionName("Development");
		
		CrittercismAndroid.Init(appID, config);
		
		Destroy(this);
	}
}
