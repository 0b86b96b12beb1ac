/*
 * Drives the title screen. Start localizes the title art and warning label, sets up popups and
 * sound, starts a Google Play sign-in, registers the push token and replaces pending local
 * notifications. A coroutine keeps the touch button hidden until DataManager.bSignFlag turns true,
 * then pulses it forever. Update turns the Android back key into an exit popup, and TouchNextScene
 * loads the Main scene once.
 */
using HDNetwork;
using HDPopup;
using HDSocial;
using HDSound;
using HDTextLanguage;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleManager : MonoBehaviour
{
    private bool NextSceneFlag = false;

    public GameObject ButtonSprite = null;
    public GameObject ButtonCollider = null;

    public UI2DSprite TitleSprite = null;
    public UI2DSprite TouchSprite = null;

    public UILabel WarningMessageLabel = null;

    private void Start()
    {
        if (WarningMessageLabel != null)
        {
            WarningMessageLabel.text = TextManager.instance.GetText("Popup_ExitTitle");
        }

        // Language Setting
        if( Application.systemLanguage != SystemLanguage.Korean )
        {
            // Non-Korean devices get English title and touch art, and MakePixelPerfect resets each
            // sprite to its native size before the scaling below.
            TitleSprite.sprite2D = Resources.Load("Sprite/ui_title_2_en", typeof(Sprite)) as Sprite;
            TitleSprite.MakePixelPerfect();

            TouchSprite.sprite2D = Resources.Load("Sprite/ui_title_3_en", typeof(Sprite)) as Sprite;
            TouchSprite.MakePixelPerfect();

            TitleSprite.transform.localPosition = Util.instance.UserToNguiPosition(new Vector3(360, 1030, 0));
            // Sizes multiply the native size and are truncated by the int cast, so a
            // 200-pixel-wide title with FixedRatio 1 becomes 260 wide.
            TitleSprite.width = (int)(TitleSprite.width * 1.3f * Util.instance.FixedRatio);
            TitleSprite.height = (int)(TitleSprite.height * 1.3f * Util.instance.FixedRatio);

            TouchSprite.transform.localPosition = Util.instance.UserToNguiPosition(new Vector3(360, 250, 0));
            TouchSprite.width = (int)(TouchSprite.width * 1.2f * Util.instance.FixedRatio);
            TouchSprite.height = (int)(TouchSprite.height * 1.2f * Util.instance.FixedRatio);
        }
        else
        {
            // The Korean art is not reloaded here and keeps the sprite already assigned, so the
            // factor below is 1.0 and only FixedRatio scales it.
            TitleSprite.MakePixelPerfect();
            TouchSprite.MakePixelPerfect();

            TitleSprite.transform.localPosition = Util.instance.UserToNguiPosition(new Vector3(360, 1030, 0));
            TitleSprite.width = (int)(TitleSprite.width * 1.0f * Util.instance.FixedRatio);
            TitleSprite.height = (int)(TitleSprite.height * 1.0f * Util.instance.FixedRatio);

            TouchSprite.transform.localPosition = Util.instance.UserToNguiPosition(new Vector3(360, 250, 0));
            TouchSprite.width = (int)(TouchSprite.width * 1.0f * Util.instance.FixedRatio);
            TouchSprite.height = (int)(TouchSprite.height * 1.0f * Util.instance.FixedRatio);
        }
        // END ========================================================

        PopupManager.instance.PopupSetting();

        SoundManager.instance.Initialize();
        SoundManager.instance.PlayBGM(eSound.TitleBGM);

        // Cleared before signing in so the touch button stays hidden until sign-in sets the flag
        // again; a sign-in that answers at once has then already set it.
        DataManager.instance.bSignFlag = false;

        SocialManager.instance.Login(DefineEnum.SocialType.GooglePlay);

        TextManager.instance.TextInitialize();

        StartCoroutine(TouchSpriteAnimationStart());

        DataManager.instance.m_strToken = SA_Singleton<GoogleCloudMessageService>.Instance.registrationId;
        NetworkManager.instance.Web_Request(new Web_RegistPushToken(null), false);

        // Unity's integer Random.Range excludes its upper bound, so the key is
        // LocalNotification_0, _1 or _2.
        string Random_Message = "LocalNotification_" + Random.Range(0, 3);

        // Pending notifications are cancelled first, so each title visit leaves only the one
        // scheduled here, with a delay of 60 * 60 * 24 = 86400.
        SA_Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
        SA_Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(TextManager.instance.GetText("TitleText"), TextManager.instance.GetText(Random_Message), 60 * 60 * 24);
        // END ==========================================================
    }

    IEnumerator TouchSpriteAnimationStart()
    {
        float LateTime = 0; bool IsActiveFlag = true;
        float Percent = 0f;

        ButtonSprite.SetActive(false);
        ButtonCollider.SetActive(false);

        // Checked once per frame; the button and its collider stay inactive until sign-in sets the
        // flag.
        while (DataManager.instance.bSignFlag == false)
        {
            yield return null;
        }

        ButtonSprite.SetActive(true);
        ButtonCollider.SetActive(true);

        while (true)
        {
            // Advances by each frame's real time, so the cycle keeps its length at any frame rate.
            LateTime += Time.unscaledDeltaTime;

            // IsActiveFlag picks the half of the 3-second cycle: the first half moves the scale
            // from (1, 1.1) to (1.1, 1), and the second half moves it back.
            if (IsActiveFlag == true)
            {
                Percent = LateTime / 1.5f;
                
                // At LateTime 0.75, Percent is 0.5 and the scale is (1.05, 1.05).
                ButtonSprite.transform.localScale = new Vector3(1f + (Percent * 0.1f), 1.1f - (0.1f * Percent), 0f);

                if (LateTime >= 1.5f)
                {
                    IsActiveFlag = false;
                    LateTime = 0;

                    // The end scale is set exactly, because LateTime can pass 1.5 and the scale
                    // set above would then overshoot past 1.1.
                    ButtonSprite.transform.localScale = new Vector3(1.1f, 1f, 0f);
                }
            }
            else
            {
                Percent = LateTime / 1.5f;
                
                ButtonSprite.transform.localScale = new Vector3(1.1f - (Percent * 0.1f), 1f + (0.1f * Percent), 0f);

                if (LateTime >= 1.5f)
                {
                    IsActiveFlag = true;
                    LateTime = 0;

                    ButtonSprite.transform.localScale = new Vector3(1f, 1.1f, 0f);
                }
            }

            yield return null;
        }
    }

    private void Update()
    {
        if( Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape) )
        {
            // While the loading indicator is up, such as during the scene load, the back key is
            // ignored.
            if(Indicator.instance.m_bIndicatorFlag == true)
            {
                return;
            }

            // 팝업켜진것 있으면 그냥 리턴
            bool Check = PopupManager.instance.AndroidBackKeyPopupCheck();

            if( Check == false )
            {
                // The exit popup is added with Overlap only when the check returns false.
                PopupManager.instance.CreatePopup(DefineEnum.PopupType.ExitPopup, DefineEnum.PopupAddType.Overlap);
            }
        }
    }

    public void TouchNextScene()
    {
        if(NextSceneFlag == false)
        {
            Indicator.instance.SetIndicator(true);
            // The coroutine is started by name, so renaming LoadGameScene needs this string
            // changed too.
            StartCoroutine("LoadGameScene");

            NextSceneFlag = true;
        }
    }

    private IEnumerator LoadGameScene()
    {
        AsyncOperation sync = SceneManager.LoadSceneAsync("Main");

        while (!sync.isDone)
        {
            // Yields each frame until Main finishes loading, and Unity then replaces this scene.
            yield return true;
        }
    }
}
