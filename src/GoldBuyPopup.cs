/*
 * Shows the reward of a gold purchase: the amount is the last wave's total gold times a store
 * multiplier, written into GoldLabel, while two coroutines animate on unscaled time.
 * CoinGetCeremony waits one second and spawns coins aimed at GoldSprite. At three seconds it
 * clears DataManager's GoldBuyCompleteFlag, which InitializePopup set. CompleteButtonClick closes
 * only once that flag is clear, so the close button does nothing for the first three seconds.
 * BackLIght spins the BackLight object and fades its texture out over four seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DefineEnum;
using DefineStruct;
using HDTextLanguage;
using HDPopup;

public class GoldBuyPopup : PopupBase
{
    public Transform GoldSprite;
    public UILabel GoldLabel;
    public GameObject BackLight;
    public UITexture Sprite;
    private int GetGold;

    public UILabel CloseLabel;



    protected override void InitializePopup()
    {
        DataManager.instance.GoldBuyCompleteFlag = true;

        m_MeObject = this.gameObject;
        m_TweenPosition = GetComponentInChildren<TweenPosition>();
        m_TweenRotation = GetComponentInChildren<TweenRotation>();
        m_TweenScale = GetComponentInChildren<TweenScale>();
        m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
        m_Panel = GetComponent<UIPanel>();
        BackgroundObject = transform.FindChild("BackgroundPanel").gameObject;

        SetAppearAnimationType(PopupAnimationType.Scale2);

        // Replaces any Inspector value of Sprite with BackLight's own UITexture, the texture
        // BackLIght fades.
        Sprite = BackLight.GetComponent<UITexture>();

        StartCoroutine(CoinGetCeremony());

        StartCoroutine(BackLIght());


        // GetGold is assigned after both coroutines start. This works because CoinGetCeremony
        // yields for a full second before it reads the value. The multiplier is truncated to int
        // before multiplying, so 2.5 on 150 gold gives 300.
        GetGold = DataManager.instance.GetLastWaveTotalGold() * (int)CommonHeader.GetInstance().StoreBuyGoldAcc;

        GoldLabel.text = string.Format(TextManager.instance.GetText("Popup_GoldBuyText"), GetGold);

        CloseLabel.text = TextManager.instance.GetText("Common_Close");
        
    }


    System.Collections.IEnumerator CoinGetCeremony()
    {
        float time = 0.0f;
        while (time < 1.0f)
        {
            time += Time.unscaledDeltaTime;
            yield return null;
        }

        // Splits the gold into five equal coins plus a remainder coin so the total stays exact. 23
        // gold gives five coins of 4 and a sixth of 3. Below 5 gold each share is 0 and the sixth
        // coin carries everything.
        int minus = GetGold;
        for (int i = 0; i < 5; ++i)
        {
            DataManager.instance.CreateCoin(GetGold / 5, GoldSprite.gameObject, CoinGetType.Store);
            minus -= GetGold / 5;
        }
        if (minus > 0)
        {
            DataManager.instance.CreateCoin(minus, GoldSprite.gameObject, CoinGetType.Store);
        }

        while (time < 3.0f)
        {
            time += Time.unscaledDeltaTime;
            yield return null;
        }
        DataManager.instance.GoldBuyCompleteFlag = false;
        yield break;
    }

    System.Collections.IEnumerator BackLIght()
    {
        float time = 0.0f;
        while (time < 4.0f)
        {
            time += Time.unscaledDeltaTime;
            // Turns -20 degrees per second around z on unscaled time, so the spin is independent
            // of Time.timeScale.
            BackLight.transform.Rotate(new Vector3(0, 0, -1 * 20 * Time.unscaledDeltaTime));

            if (time >= 3.0f)
            {
                // Fades linearly over the last second; time 3.5 gives alpha 0.5. The final frame
                // can push time past 4 and alpha below 0, so alpha is set to exactly 0 after the
                // loop.
                Sprite.alpha = 1.0f - ((time - 3.0f) / 1.0f);
            }

            yield return null;
        }
        Sprite.alpha = 0.0f;
        yield break;
    }

    protected override void StartPopup()
    {

    }


    protected override void EnablePopup()
    {

    }


    protected override void DisablePopup()
    {

    }


    protected override void UpdatePopup()
    {
        
    }


    protected override void LateUpdatePopup()
    {

    }

    public void CompleteButtonClick()
    {
        if (!DataManager.instance.GoldBuyCompleteFlag)
        {
            ClosePopup();
        }
    }

}
