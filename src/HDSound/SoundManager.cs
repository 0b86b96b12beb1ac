/*
 * Keeps the current background track and whether it plays: Initialize copies the saved music
 * option, and PlayBGM records the track and plays it only when that option is on.
 */
using UnityEngine;

namespace HDSound
{
    public enum eSound { TitleBGM }

    /// <summary>
    /// Background music and effects, following the player's sound options.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        private static SoundManager _instance = null;
        public static SoundManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<SoundManager>();

                    if (_instance == null)
                    {
                        GameObject Object = new GameObject("SoundManager");
                        DontDestroyOnLoad(Object);
                        _instance = Object.AddComponent<SoundManager>();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Stays true until Initialize runs, so a PlayBGM before it plays whatever the saved option
        /// is.
        /// </summary>
        private bool m_bBGMOn = true;
        public eSound m_eNowBGM;
        public bool m_bBGMPlaying = false;

        /// <summary>Takes the music option from the saved settings.</summary>
        public void Initialize()
        {
            m_bBGMOn = DataManager.instance.m_bBGMFlag;
        }

        public void PlayBGM(eSound sound)
        {
            // The track is remembered even with music off, so m_eNowBGM names the last track asked
            // for.
            m_eNowBGM = sound;
            m_bBGMPlaying = m_bBGMOn;
            if (m_bBGMPlaying)
            {
                Debug.Log("BGM: " + sound);
            }
        }
    }
}
