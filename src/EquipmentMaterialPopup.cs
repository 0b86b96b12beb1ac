/*
 * Draws a random equipment material and a random amount, grants both at once, then plays two
 * animations before the player may close the popup. GambleMaterial picks the material, adds it
 * through DataManager, lays the material cells out as a vertical strip and starts
 * EquipmentMaterialRoulette. The roulette scrolls the strip using the eased fractions from
 * ListInitialize and stops it on the drawn material. It then calls CounRoulette, whose per-digit
 * coroutines roll each digit of the amount; the last coroutine writes the result text and clears
 * ingFlag, which GetMaterial checks before closing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EquipmentMaterialPopup : HDPopup.PopupBase
{
    public UISprite EquipBackgroundSprite;
    public UILabel GetLabel;
    public UISprite[] EquipmentMaterialSprites;
    public Transform[] EquipmentMaterialsTransform;
    public UILabel[] MaterialCountLabel;
    public UIPanel CellPanel;

    int nMaterialIndex;
    /// <summary>
    /// Start spins the strip forward and End settles it on the drawn material. GambleMaterial
    /// resets the state to Start for each draw.
    /// </summary>
    enum GambleState
    {
        Start,
        Rotate,
        End
    }
    List<float> PercentList;
    float fheightRatio;
    float fFixHeight;
    GambleState state;
    int nResultCount;
    /// <summary>
    /// True from the draw until the result text is written. GetMaterial refuses to close while it
    /// is set.
    /// </summary>
    bool ingFlag;

    protected override void InitializePopup()
    {
        m_MeObject = gameObject;
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

        PercentList = new List<float>();

        // Gives the cell panel a higher depth and render queue than the popup's own panel, so the
        // scrolling materials draw on top of it.
        CellPanel.depth = GetComponent<UIPanel>().depth + 1;
        CellPanel.startingRenderQueue = GetComponent<UIPanel>().startingRenderQueue + 20;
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

    public void GetMaterial()
    {
        // Before any draw ingFlag is false, so the popup closes. During the roulette and count
        // animations a press does nothing.
        if (!ingFlag)
        {
            ClosePopup();
        }
    }


    /// <summary>
    /// 장비 재료를 뽑는 함수.
    /// </summary>
    public void GambleMaterial()
    {
        nMaterialIndex = Random.Range(0, 4);

        switch (nMaterialIndex)
        {
            case 0:
                HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_EQUIMENT_MATERIAL, LogEventDetail.EQUIPMENT_MATERIAL_WEAPON, 0);
                break;

            case 1:
                HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_EQUIMENT_MATERIAL, LogEventDetail.EQUIPMENT_MATERIAL_ARMOR, 0);
                break;

            case 2:
                HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_EQUIMENT_MATERIAL, LogEventDetail.EQUIPMENT_MATERIAL_SHIELD, 0);
                break;

            case 3:
                HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_EQUIMENT_MATERIAL, LogEventDetail.EQUIPMENT_MATERIAL_HELM, 0);
                break;
        }

        DefineStruct.EquipmentData LocalData = DataManager.instance.GetEquipToIndex(nMaterialIndex);
        // The int overload of Random.Range excludes the upper bound, so a material needing 5
        // yields an amount from 5 to 49. That amount is granted before any animation plays.
        nResultCount = Random.Range(LocalData.nMaterialNeedCount, LocalData.nMaterialNeedCount * 10);
        DataManager.instance.AddDropItem(nMaterialIndex, nResultCount); 

        for (int i = 0; i < EquipmentMaterialSprites.Length; i++)
        {
            EquipmentMaterialSprites[i].MakePixelPerfect();
            // Each sprite is first set to its native size, then its width is set to 61.4% of the
            // background: a background 200 wide gives 122.
            EquipmentMaterialSprites[i].width = (int)(EquipBackgroundSprite.width * 0.614f);

        }

        fheightRatio = EquipmentMaterialSprites[0].height / 132.0f;
        fFixHeight = 132.0f * fheightRatio;

        EquipmentMaterialsTransform[0].localPosition = new Vector3(0, 0, 0);
        // Stacks the cells downward one cell height apart. fFixHeight equals the first sprite's
        // height, since the ratio to 132 is multiplied back by 132; with a height of 100 the cells
        // sit at 0, -100, -200 and -300.
        for (int i = 1; i < EquipmentMaterialsTransform.Length; i++)
        {
            EquipmentMaterialsTransform[i].localPosition
                = new Vector3(0, EquipmentMaterialsTransform[i - 1].localPosition.y - fFixHeight, 0);
        }

        state = GambleState.Start;
        ingFlag = true;
        // Four is the number of materials on the strip. The roulette wraps cells by four cell
        // heights and keeps four offsets, so the transform array must not hold more than four
        // entries.
        StartCoroutine(EquipmentMaterialRoulette(4, nMaterialIndex));
    }

    private void CounRoulette()
    {
        int bignum = 6;
        int num = 10;
        int shortNum = 1;
        float Delay = 0;

        // Finds the first power of ten, from 100000 down, that the amount reaches; bignum counts
        // its digits. For 357 the loop stops at 100 with bignum 3. The units digit 7 then starts
        // rolling at 0 s, the tens digit 5 at 1 s and the hundreds digit 3 at 2 s, and the result
        // text waits 3 s.
        for (int i = 100000; i > 0; i /= 10)
        {
            if (nResultCount / i != 0)
            {
                for (int j = 0; j < bignum; j++)
                {
                    StartCoroutine(RandomSelectCount(j, (nResultCount % num / shortNum), Delay));
                    num *= 10;
                    shortNum *= 10;
                    Delay += 1f;
                }
                StartCoroutine(EndGetLabelSetting(Delay));
                break;
            }
            --bignum;
        }
    }

    private IEnumerator EndGetLabelSetting(float lateTime)
    {
        float nowTime = 0.0f;

        while (nowTime <= lateTime)
        {
            nowTime += Time.deltaTime;
            yield return null;
        }
        string materialText = string.Empty;

        switch (nMaterialIndex)
        {
            case 0:
                materialText = HDTextLanguage.TextManager.instance.GetText("MaterialText_Weapon");
                break;
            case 1:
                materialText = HDTextLanguage.TextManager.instance.GetText("MaterialText_Armor");
                break;
            case 2:
                materialText = HDTextLanguage.TextManager.instance.GetText("MaterialText_Shield");
                break;
            case 3:
                materialText = HDTextLanguage.TextManager.instance.GetText("MaterialText_Helmet");
                break;
        }
        // The localized template receives the material name and the amount as its two format
        // arguments. Clearing ingFlag right after this lets GetMaterial close the popup.
        GetLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("EquipmentMaterialGetComment"), materialText, nResultCount);
        ingFlag = false;
    }

        /// <summary>
        /// 처음 룰렛의 수치를 초기화 하는 함수 각각의 움직임에 따라 (처음 Lerp용, 끝 Lerp용) 값을 리스트로 보관한다.
        /// </summary>
        /// <param name="fDistance">룰렛이 움직일 총 거리</param>
    public void ListInitialize(float fDistance)
    {
        PercentList.Clear();
        float chackTime = 0;

        float acc = 0.0f;
        float acc_x = 0.0f;
        
        Vector3 res = Vector3.zero;
        Vector3 end = Vector3.zero;

        // count/120*60 equals count/2, so entry 60 uses an exponent of 30.
        for (int count = 0; count < 120; count++)
        {
            acc_x = count / 120.0f;

            if (acc_x > 1.0f)
            {
                chackTime = 60.0f;
            }
            else
            {
                chackTime = acc_x * 60; 
            }

            // The power uses end.y from the previous pass. The first entry is therefore Pow(0, 0),
            // which is 1, and each later entry raises the value getAccelRate returned on the
            // previous pass to count/2.
            res.y = Mathf.Pow(end.y, chackTime);
            end.y = Util.instance.getAccelRate(Mathf.Abs(fDistance), 1f);
            // The sign is flipped to match the sign of fDistance, so dividing by fDistance below
            // always gives a positive fraction.
            res.y = fDistance > 0 ? res.y : res.y * -1;
            
            acc = res.y / (fDistance);
            PercentList.Add(acc);
        }
    }

    /// <summary>
    /// 숫자 룰렛을 셋팅해주는 함수 일정 속도가 되면 랜덤으로 숫자를 출력한다 1초후 고정된 숫자를 출력한다.
    /// </summary>
    /// <param name="index">몇자리 수인지 0 = 끝, 1 = -1 ...순</param>
    /// <param name="count">해당 자리에 표시할 숫자</param>
    /// <param name="Delay">딜레이</param>
    /// <returns></returns>
    private IEnumerator RandomSelectCount(int index, int count, float Delay)
    {
        float select = 0.0f;
        float completeTime = 0.0f;

        float DelayTime = 0.0f;
        while(true)
        {
            while (DelayTime < Delay)
            {
                DelayTime += Time.deltaTime;
                yield return null;
            }
            select += Time.deltaTime;
            completeTime += Time.deltaTime;

            // After its delay the digit shows a new random value about every 0.03 seconds. Once
            // one second has passed it shows the real digit and the coroutine ends.
            if (select >= 0.03f)
            {
                MaterialCountLabel[index].text = Random.Range(0, 10).ToString();
                select = 0;
            }
            if (completeTime >= 1)
            {
                MaterialCountLabel[index].text = count.ToString();
                break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// 재료 룰렛 함수
    /// </summary>
    /// <param name="ListCount">몇개의 재료가 셋팅 되어 있는지</param>
    /// <param name="index">보여줄 인덱스</param>
    private IEnumerator EquipmentMaterialRoulette(int ListCount, int index)
    {
        // The spin distance is five full cycles of the four cells: with a cell height of 100 and
        // four materials it is 2000.
        float fDistance = fFixHeight * ListCount * 5.0f;
        
        ListInitialize(fDistance);

        bool RouletteCompleteFlag = false;
        while (!RouletteCompleteFlag)
        {
            switch (state)
            {
                case GambleState.Start:
                    float[] PositionAcc = new float[4];
                    int nowFrame = 0;
                    while (nowFrame < 120)
                    {
                        for (int i = 0; i < EquipmentMaterialsTransform.Length; i++)
                        {
                          EquipmentMaterialsTransform[i].localPosition
                            = new Vector3(0, (fFixHeight * i + PercentList[nowFrame] * fDistance) + PositionAcc[i], 0);

                            // A cell that reaches one cell height or more is moved back down by
                            // four cell heights to the bottom of the strip. This keeps the four
                            // cells looping as the strip moves up.
                            if (EquipmentMaterialsTransform[i].localPosition.y >= fFixHeight)
                            {
                                PositionAcc[i] -= fFixHeight * ListCount;
                            }
                        }
                        nowFrame++;

                        if (nowFrame == 120)
                        {
                            break;
                        }
                      
                        yield return null;
                    }

                    for (int i = 0; i < EquipmentMaterialsTransform.Length; i++)
                    {
                        EquipmentMaterialsTransform[i].localPosition
                          = new Vector3(0, (fFixHeight * i + 1 * fDistance) + PositionAcc[i], 0);
                        if (EquipmentMaterialsTransform[i].localPosition.y >= fFixHeight)
                        {
                            PositionAcc[i] -= fFixHeight * ListCount;
                        }
                    }
                    state = GambleState.End;
                    break;

                case GambleState.Rotate:

                    break;
                case GambleState.End:
                    // The settling distance is shortened by index cells so the strip stops on the
                    // drawn material. With a cell height of 100 and index 2 it is 2000 - 200 =
                    // 1800.
                    fDistance = fFixHeight * ListCount * 5.0f - index * fFixHeight;
                    ListInitialize(fDistance);
                    float[] PositionAcc2 = new float[4];

                    for (int i = 0; i < 4; i++)
                    {
                        PositionAcc2[i] = fFixHeight * ListCount * 5.0f - index * fFixHeight;
                    }

                    // Walks the fractions backwards from frame 119 to 0 and subtracts them from
                    // the offset, so the ease plays in reverse while the cells keep wrapping.
                    nowFrame = 119;
                    while (nowFrame > -1)
                    {
                        for (int i = 0; i < EquipmentMaterialsTransform.Length; i++)
                        {
                            EquipmentMaterialsTransform[i].localPosition
                              = new Vector3(0, (fFixHeight * i + PositionAcc2[i]) - PercentList[nowFrame] * fDistance, 0);
                            if (EquipmentMaterialsTransform[i].localPosition.y >= fFixHeight)
                            {
                                PositionAcc2[i] -= fFixHeight * ListCount;
                            }
                        }
                        nowFrame--;

                        if (nowFrame == -1)
                        {
                            RouletteCompleteFlag = true;
                            CounRoulette();
                            break;
                        }
                        
                        yield return null;
                    }
                    break;
            }
            yield return null;
        }
    }
}
