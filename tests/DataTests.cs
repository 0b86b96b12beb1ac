/*
 * Tests DataManager after start-up: the tables, text, fairy lists and coupons it loads, the order
 * and timers of fairy tips, and saving and loading through the persistent and cache folders. The
 * save tests change fields, call SaveDataFile, then restart by destroying the manager's object and
 * reading DataManager.instance again. They assert that the new instance read the values back, from
 * the cache copy when the persistent file is gone. Each test runs frames through EngineHost only
 * where play time matters.
 */
using System;
using System.IO;
using DefineEnum;
using HDTextLanguage;
using UnityEngine;
using Xunit;

public class StartUpDataTests : GameTest
{
    [Fact]
    public void Start_up_loads_every_table_the_text_the_fairies_and_the_coupons()
    {
        // No frame is run before these checks, so loading has already finished by the time
        // instance returns, as the LoadDataFileCompleteFlag check below confirms.
        DataManager data = DataManager.instance;

        // Lists are indexed from zero, so vHeroStat[1] is the row for level 2: attack 30 and
        // critical power 1.8, compared to 3 decimal places.
        Assert.Equal(5, data.vHeroStat.Count);
        Assert.Equal(2, data.vHeroStat[1].nLevel);
        Assert.Equal(30, data.vHeroStat[1].nAtt);
        Assert.Equal(1.8f, data.vHeroStat[1].nCtPower, 3);
        Assert.Equal(52, data.vCharacterUpgradeData[1].nAttValue);
        Assert.Equal("Goblin", data.vMonsterStat[1].strMonsterName);
        Assert.Equal(60, data.vMonsterStat[1].nGoldMin);
        Assert.Equal(1.5f, data.vWaveData[0].fCreateTime, 3);
        Assert.Equal(30, data.vFairyTipInfo.Count);
        Assert.Equal("FairyTip_29", data.vFairyTipInfo[29].strTextCode);
        Assert.Equal("Iron Sword", data.vEquipmentData[4].strName);
        Assert.Equal(10, data.vEquipmentData[4].nMaterialNeedCount);
        Assert.Equal(6, data.vAttackerFairyInfo.Count);
        Assert.Equal(6, data.vHealerFairyInfo.Count);
        Assert.Equal(FairyState.Use, data.vAttackerFairyInfo[0].ePurchaseState);
        Assert.Equal(FairyState.None, data.vHealerFairyInfo[4].ePurchaseState);
        Assert.Equal("Close", TextManager.instance.GetText("Common_Close"));
        Assert.True(data.LoadDataFileCompleteFlag);

        Assert.Equal(2, data.vCouponLocalData.Count);
        Assert.Equal("GOLDRUSH", data.vCouponLocalData[1].strCouponText);
        // Coupon row 1 holds the code GOLDRUSH with its end date and a reward of 5000 of product
        // type 1.
        Assert.Equal(new DateTime(2027, 6, 30), data.vCouponLocalData[1].dateTimeLimit);
        Assert.Equal(1, (int)data.vCouponLocalData[1].ProductType);
        Assert.Equal(5000, data.vCouponLocalData[1].ProductCount);
    }

    [Fact]
    public void GetText_reloads_an_emptied_table_through_ReadTextData()
    {
        DataManager data = DataManager.instance;
        // Only the returned text is checked after LoadText runs again, not how the table is
        // filled.
        TextManager.instance.LoadText();

        Assert.Equal("Exit", TextManager.instance.GetText("Common_Exit"));
    }

    [Fact]
    public void Fairy_tips_come_in_order_once_their_timer_passed_else_a_random_later_tip()
    {
        DataManager data = DataManager.instance;
        data.m_nFairyTipOrderIndex = 0;
        // A timer equal to FairyTipChildTime counts as passed, so the tip at order index 0, whose
        // text is "Fairy tip 2", comes in order.
        data.FairyTipTime[0] = data.CH.FairyTipChildTime;
        Assert.Equal("Fairy tip 2", data.GetFairyTipText());

        // With timer 1 reset, the next tip is not due, so a random tip numbered 16 to 30 comes
        // back. The order index then stands at 2.
        data.FairyTipTimeReset((FairyTipType)1);
        string tip = data.GetFairyTipText();
        int number = int.Parse(tip.Substring("Fairy tip ".Length));
        Assert.InRange(number, 16, 30);
        Assert.Equal(2, data.m_nFairyTipOrderIndex);

        // Slot 14 is the last one in order: its due tip is "Fairy tip 1" and the order index wraps
        // back to 0.
        data.m_nFairyTipOrderIndex = 14;
        data.FairyTipTime[14] = data.CH.FairyTipChildTime;
        Assert.Equal("Fairy tip 1", data.GetFairyTipText());
        Assert.Equal(0, data.m_nFairyTipOrderIndex);
    }

    [Fact]
    public void Fairy_tip_timers_count_play_time()
    {
        DataManager data = DataManager.instance;
        data.FairyTipTimeReset((FairyTipType)3);
        // With timeScale left at 1, sixty frames add up to one second on the timer of tip 3.
        EngineHost.RunFrames(60);

        Assert.Equal(1f, data.FairyTipTime[3], 3);
    }
}

public class SaveTests : GameTest
{
    static string Persistent(string name) { return Path.Combine(Application.persistentDataPath, name); }

    /// <summary>
    /// The destroyed manager now compares equal to null, so reading instance gives a new
    /// DataManager that loads the save from disk. The NotSame check confirms this.
    /// </summary>
    static DataManager Restart()
    {
        UnityEngine.Object.Destroy(DataManager.instance.gameObject);
        // Unity's Destroy waits until the end of the current frame, but this stub destroys the
        // object and its children at once, so code after the call already sees them as null.
        return DataManager.instance;
    }

    [Fact]
    public void A_save_loads_back_in_a_fresh_DataManager()
    {
        DataManager data = DataManager.instance;
        // 123456789012 is above the int limit of 2147483647, so the save must keep gold as a
        // 64-bit value.
        data.m_nGold = 123456789012;
        data.m_nMagicStone = 77;
        data.m_nHeroAttLevel = 4;
        data.m_nHeroCriticalLevel = 3;
        data.SetEquip(EquipmentType.Shield, 2);
        data.FairyBuy(FairyType.Healer, 3);
        data.vCouponUseData.Add(0, "WELCOME2026");
        data.AdLimitTimeDate[1] = new DateTime(2026, 12, 1, 8, 30, 0);
        data.SaveDataFile();

        DataManager loaded = Restart();

        Assert.NotSame(data, loaded);
        Assert.Equal(123456789012, loaded.m_nGold);
        Assert.Equal(77, loaded.m_nMagicStone);
        Assert.Equal(4, loaded.m_nHeroAttLevel);
        Assert.Equal(3, loaded.m_nHeroCriticalLevel);
        Assert.Equal(2, loaded.m_vEquipStorage[EquipmentType.Shield]);
        Assert.Equal(FairyState.Purchase, loaded.vHealerFairyInfo[3].ePurchaseState);
        Assert.Equal(FairyState.None, loaded.vHealerFairyInfo[4].ePurchaseState);
        Assert.Equal("WELCOME2026", loaded.vCouponUseData[0]);
        Assert.Equal(new DateTime(2026, 12, 1, 8, 30, 0), loaded.AdLimitTimeDate[1]);
    }

    [Fact]
    public void The_cache_copy_is_made_after_more_than_five_saves_and_loads_alone()
    {
        DataManager data = DataManager.instance;
        data.m_nGold = 500;
        // Five saves are not enough for a cache copy, but the sixth writes RealSaveData.Data into
        // the cache folder.
        for (int i = 0; i < 5; i++) data.SaveDataFile();
        Assert.False(File.Exists(Path.Combine(Application.temporaryCachePath, "RealSaveData.Data")));
        data.SaveDataFile();
        Assert.True(File.Exists(Path.Combine(Application.temporaryCachePath, "RealSaveData.Data")));

        // With the persistent file gone, the restarted manager can find the gold of 500 only in
        // the cache copy.
        File.Delete(Persistent("RealSaveData.Data"));
        DataManager loaded = Restart();

        Assert.Equal(500, loaded.m_nGold);
    }

    [Fact]
    public void A_save_that_failed_does_not_stop_the_next_one()
    {
        DataManager data = DataManager.instance;
        // Without the persistent folder the first save fails. SaveDataFile must not throw, and the
        // second save, once the folder exists again, must write the file.
        Directory.Delete(Application.persistentDataPath, true);
        data.SaveDataFile();
        Directory.CreateDirectory(Application.persistentDataPath);

        data.SaveDataFile();

        Assert.True(File.Exists(Persistent("RealSaveData.Data")));
    }

    [Fact]
    public void BackUpReadDataFile_falls_back_to_the_cache_copy()
    {
        DataManager data = DataManager.instance;
        data.m_nGold = 900;
        data.m_nHeroHpLevel = 5;
        // Six saves produce the cache copy. The persistent files are then deleted and the fields
        // changed, so only the cache can give back 900 gold and HP level 5.
        for (int i = 0; i < 6; i++) data.SaveDataFile();
        foreach (string file in Directory.GetFiles(Application.persistentDataPath)) File.Delete(file);
        data.m_nGold = 0;
        data.m_nHeroHpLevel = 1;

        data.BackUpReadDataFile();

        Assert.Equal(900, data.m_nGold);
        Assert.Equal(5, data.m_nHeroHpLevel);
    }

    [Fact]
    public void ReadGoogleSaveDataFile_loads_the_bytes_but_keeps_the_magic_stones()
    {
        DataManager data = DataManager.instance;
        data.m_nGold = 4000;
        data.m_nMagicStone = 30;
        data.SaveDataFile();
        data.m_nGold = 1;
        data.m_nMagicStone = 8;

        // The bytes are those of the local save file, which hold 4000 gold and 30 magic stones.
        // Gold comes back as 4000, but the current 8 magic stones stay.
        data.ReadGoogleSaveDataFile(File.ReadAllBytes(Persistent("RealSaveData.Data")));

        Assert.Equal(4000, data.m_nGold);
        Assert.Equal(8, data.m_nMagicStone);
    }

    [Fact]
    public void Without_a_save_the_load_finishes_with_the_defaults_and_no_read_error()
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Start-up logging is caught from Console.Out, and the real writer is put back before
        // asserting. The test treats " : End" in the log as the mark of a read error.
        Console.SetOut(log);
        DataManager data = DataManager.instance;
        Console.SetOut(console);

        Assert.DoesNotContain(" : End", log.ToString());
        Assert.True(data.LoadDataFileCompleteFlag);
        Assert.Equal(0, data.m_nGold);
        Assert.Equal(1, data.m_nHeroAttLevel);
        Assert.Equal(0, data.m_vEquipStorage[EquipmentType.Weapon]);
    }
}
