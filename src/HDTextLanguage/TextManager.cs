/*
 * Holds localized strings keyed by a title. AddText fills a Korean or an English staging table,
 * and LoadText copies the table that matches the device's system language into the active table,
 * then empties that staging table. GetText reads only the active table, and asks DataManager to
 * read the text data first when that table is missing or empty. One shared instance is reached
 * through the instance property, which finds or creates it.
 */
using DefineEnum;
using System.Collections.Generic;
using UnityEngine;

namespace HDTextLanguage
{
    public class TextManager : MonoBehaviour
    {
        [SerializeField]
        private Dictionary<string, string> KoreanTextList;
        [SerializeField]
        private Dictionary<string, string> EnglishTextList;
        [SerializeField]
        private Dictionary<string, string> TextList;

        private static TextManager _instance = null;
        public static TextManager instance
        {
            get
            {
                if( _instance == null )
                {
                    // An instance already in the scene is reused; only one created here is kept
                    // across scene loads.
                    _instance = FindObjectOfType<TextManager>();

                    if( _instance == null )
                    {
                        GameObject Object = new GameObject("TextManager");
                        DontDestroyOnLoad(Object);
                        _instance = Object.AddComponent<TextManager>();
                    }
                }

                return _instance;
            }
        }

        private bool Initialize = false;

        private Font newFont;

        private void Awake()
        {
            // Only the staging tables are created here; TextList stays null until LoadText runs.
            KoreanTextList = new Dictionary<string, string>();
            EnglishTextList = new Dictionary<string, string>();

            newFont = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
        }

        public void TextInitialize()
        {
        }
        
        /// <summary>
        /// Empties only the staging tables; strings already moved into TextList stay readable.
        /// </summary>
        public void Reset()
        {
            if(KoreanTextList != null)
                KoreanTextList.Clear();
            
            if( EnglishTextList != null )
                EnglishTextList.Clear();
        }

        /// <summary>
        /// Codes other than KR and US fall through and the text is dropped, and Dictionary.Add
        /// throws if the title is already staged for that language.
        /// </summary>
        public void AddText(HDCountryCode CountryCode, string title, string text)
        {
            switch( CountryCode )
            {
                case HDCountryCode.KR:
                    {
                        KoreanTextList.Add(title, text);
                    }
                    break;

                case HDCountryCode.US:
                    {
                        EnglishTextList.Add(title, text);
                    }
                    break;
            }
        }

        public void LoadText()
        {
            if(Application.systemLanguage == SystemLanguage.Korean)
            {
                if( TextList != null )
                    TextList = null;

                // The copy keeps the strings after the staging table is cleared, so a second
                // LoadText with no AddText in between leaves TextList empty.
                TextList = new Dictionary<string, string>(KoreanTextList);

                KoreanTextList.Clear();
            }
            else
            {
                if( TextList != null )
                    TextList = null;

                TextList = new Dictionary<string, string>(EnglishTextList);

                EnglishTextList.Clear();
            }
        }

        public string GetText(string codeKey)
        {
            if(TextList == null || TextList.Count == 0)
            {
                DataManager.instance.ReadTextData();
            }

            if(TextList.ContainsKey(codeKey))
                return TextList[codeKey];

            return string.Empty;
        }

        public void SetFont(UILabel label)
        {
            
        }
    }
}
