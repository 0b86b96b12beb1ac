/*
 * Reached through a lazily made singleton, it starts a sign-in with the platform service and marks
 * the player signed in on DataManager when the service reports success.
 */
using UnityEngine;
using DefineEnum;

namespace HDSocial
{
    /// <summary>
    /// Signs the player in to the platform's game service; DataManager.bSignFlag is set once signed in.
    /// </summary>
    public class SocialManager : MonoBehaviour
    {
        private static SocialManager _instance = null;
        public static SocialManager instance
        {
            get
            {
                if (_instance == null)
                {
                    // The first use finds a manager already in the scene or makes one kept across
                    // scene loads, so later calls share it.
                    _instance = FindObjectOfType<SocialManager>();

                    if (_instance == null)
                    {
                        GameObject Object = new GameObject("SocialManager");
                        DontDestroyOnLoad(Object);
                        _instance = Object.AddComponent<SocialManager>();
                    }
                }

                return _instance;
            }
        }

        public void Login(SocialType type)
        {
            Debug.Log("Login: " + type);
            SignInService.Authenticate(success =>
            {
                // A failed sign-in leaves bSignFlag as it was.
                if (success)
                {
                    DataManager.instance.bSignFlag = true;
                }
            });
        }
    }
}
