/*
 * Holds the game's shared static state: level-to-value formulas for upgrades, run and lifetime
 * counters, flags, links, and settings that can be tuned remotely. The main progress file at
 * savePath is written by SaveData through a SaveData object and a BinaryFormatter. LoadData reads
 * that file back, or, if it is absent, copies older PlayerPrefs values into the fields and then
 * writes the file. Bought ships and the three current missions go to their own files under
 * persistentDataPath, through ShopData and CurrentMissions. GetRemoteSettings is a coroutine that
 * waits briefly for remote settings, then overwrites the matching defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using Rennotra;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class Var
{
    public static float coinsConversionFactor = 10f;

    public static double GetUpgradePrice(int lvl)
    {
        // Math.Pow(lvl, 1d) is just lvl, so the result is 200 per level rounded to a multiple of
        // 5. For lvl 3, 200*3/5 = 120, which rounds to 120, times 5 gives 600.
        return Math.Round(200d * Math.Pow(lvl, 1d) / 5d) * 5d;
    }

    public static float GetStrength(int lvl)
    {
        // The strength curve flattens as levels grow. Level 1 gives 0.5 + 1 = 1.5, and level 32
        // gives 0.5 + 32^0.6 = 0.5 + 8 = 8.5.
        return 0.5f + Mathf.Pow(lvl, .6f);
    }

    public static float GetFuelSize(int lvl)
    {
        // Level 1 gives 80 + 5*10^0.65 ≈ 80 + 22.3 ≈ 102.3. Level 10 gives 80 + 5*100^0.65 ≈ 80 +
        // 99.8 ≈ 179.8.
        return 80 + 5 * Mathf.Pow(10 * lvl, 0.65f);
    }

    public static float GetBoostVal(int lvl)
    {
        // Below level 50 the result is 10*lvl^0.2, so level 32 gives 20. From 50 up the flatter
        // curve 10*(lvl^0.15 + 0.38) takes over. The two branches meet at about 21.8, for 49 and
        // 50, so the switch causes no jump.
        float boatModifiedVal = lvl < 50 ? (10 * Mathf.Pow(lvl, 0.2f)) : (10 * (Mathf.Pow(lvl, 0.15f) + 0.38f));
        // Unity's bool conversion is false for missing or destroyed objects, so the skin lookup
        // only runs while a player with a skin exists. The skin's Boost power, if it has one,
        // reshapes the base value through ModifyValue.
        if (The.player && The.player.currentSkin)
        {
            BoatPower boost = The.player.currentSkin.GetSpecificPower(BoatPower.Type.Boost);
            if (boost != null)
            {
                boatModifiedVal = boost.ModifyValue(boatModifiedVal);
            }
        }
        return boatModifiedVal;
    }

    public static float GetEarningsMultiplier(int lvl)
    {
        // Each level adds 0.1, so level 1 gives 1.0 and level 11 gives 2.0.
        return 0.9f + lvl * 0.1f;
    }

    public static float GetSpeedMultiplier(int lvl)
    {
        // Level 1 gives 0.5 + 0.5 = 1.0, and level 10 gives 0.5*10^0.45 + 0.5 ≈ 1.91.
        return 0.5f * Mathf.Pow(lvl, 0.45f) + 0.5f;
    }

    public static float GetOfflineCoinAmount()
    {
        return 0;
    }

    //Save stuff
    #region Saving/Loading
    public static float coinsPerFlip = 10;
    public static bool adsEnabled = false;
    public static bool lastRaceWasLost;
    public static int missionDate = 500;
    public static int gamesToFreeUpgrade = 3;
    public static int bestRacePosition = 1000;
    public static int interstitialCount = 0;
    public static float freeGemsWaitTime = 4;

    public static float trackWidth = 14;

    public static double totalDistance = 0;
    public static double score = 5;
    public static int secondCurrency = 0;
    public static double totalScore = 0;
    public static int speedLevel = 1;
    public static int boostLevel = 1;
    public static int earningLevel = 1;
    public static int offlinePointLevel = 1;

    public static int sinkInARow = 0;
    public static bool firstRunInSession = true;

    public static bool analyticsInit = true;

    public static bool adsInit = false;

    public static bool tutorialCompleted = false;
    public static bool firstRunEver = true;

    public static bool telbetorGdprOptIn = false;
    public static bool needsSpecialBoatPopup = false;

    public static bool needsRateUsPopup = false;
    public static bool rateUsPopUpShown = false;

    public static bool mysteryBoxSpawned = false;
    public static bool mysteryBoxRun = false;

    public static bool mysteryBoxCollected = false;

    public static bool unsinkableActive = false;

    public static double bestDistance = 0f;
    public static double bestTravelDistance = 0f;

    public static int rampSpawnGap = 7;

    public static int startingLevel = 0;
    public static float levelCompleteDistance = 0f;
    public static float levelDistanceStart = 0;

    public static string defaultiOSShip = "Jetski4";
    public static string defaultAndroidShip = "Jetski4";
    /// <summary>
    /// The field starts from the iOS default, while ClearShips and the PlayerPrefs fallback in
    /// LoadData use the Android default. Both strings are currently the same.
    /// </summary>
    public static string selectedShipName = defaultiOSShip;
    public static string tempSelectedShip = null;
    public static string triedShipName = null;
    /// <summary>
    /// Stays null until LoadShopData or ClearShips assigns it. SaveShopData writes whatever list
    /// this field refers to at that moment.
    /// </summary>
    public static List<string> boughtShips;
    public static int missionsSeen;

    public static int gameCount = 0;
    public static int lostRaceCount = 0;
    public static int perfectLandingStreak = 0;
    public static int bestFlipsInRun = 0;
    public static double bestEndOfRunScore = 0f;
    public static bool recievedUpdate2 = false;

    //Shop and Mission Specific saving
    public static string shopSaveString = "/ShopSave.dat";
    /// <summary>
    /// These are suffixes, not full paths. The shop and mission methods join them to
    /// Application.persistentDataPath on every call.
    /// </summary>
    public static string missionSaveString = "/MissionSave.dat";

    /// <summary>
    /// Built once, when the class is first used. SaveData, LoadData and ResetData all read and
    /// write this single file.
    /// </summary>
    public static string savePath = Application.persistentDataPath + "/saveData.bin";

    public static int telbetorSquareWaitTime = 6;
    public static int telbetorSquareWaits;
    
    public static float tileLength = 28f;
    public static float controlSensitivity = 3300;
    public static float airControlSensitivity = 1000;
    public static float boostTime = 4;

    //Daily
    public static int lastDay = 0;
    public static int daysInARow = 0;
    public static int currentYear = 2018;
    public static int secondCurrencyRecievedDaily = 0;

    public static int crownRecievedTimes = 0;

    public static int flipCount = 0;

    public static int timesWon = 0;
    public static int timesFinished = 0;
    public static int timesCrashed = 0;
    public static int coinsEarned = 0;
    public static int coinsCollectedOnTrack = 0;
    public static int coinsFromFlips = 0;
    public static int doubleFlips = 0;
    public static int tripleFlips = 0;
    public static int jumps = 0;
    public static int waveJumps = 0;
    public static int rampJumps = 0;
    public static int overtakes = 0;
    public static int timesBumpedOppenent = 0;
    public static int luckyFindCount = 0;
    public static int gemsForAdsToday = 0;

    public static int crownRecievedTotal = 0;
    public static int totalFlips = 0;
    public static int timesWonTotal = 0;
    public static int timesFinishedTotal = 0;
    public static int timesCrashedTotal = 0;
    public static int coinsEarnedTotal = 0;
    public static int coinsCollectedOnTrackTotal = 0;
    public static int coinsFromFlipsTotal = 0;
    public static int doubleFlipsTotal = 0;
    public static int tripleFlipsTotal = 0;
    public static int jumpsTotal = 0;
    public static int waveJumpsTotal = 0;
    public static int rampJumpsTotal = 0;
    public static int overtakesTotal = 0;
    public static int timesBumpedOppenentTotal = 0;
    public static int luckyFindCountTotal = 0;

    //Remote Settings
    public static int luckyFindExtraGemsChance = 25;
    /// <summary>
    /// Each default in this block stays in effect until GetRemoteSettings replaces it with a server
    /// value under the key named there.
    /// </summary>
    public static int maxSecondReward = 10;
    public static int maxDailySecondCurrency = 100;
    public static int interstitialFrequency = 6;

    //interstitial stuff
    public static int interstitialSmallGain = 1;
    public static int interstitialBigRaceBonus = 1;
    public static int interstitialRewardedReduction = 1;

    public static int sinksNeededForDucky = 2;

    public static int maxUpgradeForAdNotifications = 3;

    public static int rateUsLevel = 1;

    public static int mysteryBoxChance = 50;
    public static int mysteryBoxPowerChance = 100;

    //Interstitial ad percentages
    public static int interstitialGain0to20 = 3;
    /// <summary>
    /// These gains, along with the frequency and reduction values above, are all overwritten by the
    /// interstitial_* remote keys.
    /// </summary>
    public static int intersitialGain20to40 = 3;
    public static int interstitialGain40to60 = 7;
    public static int interstitialGain60to80 = 7;
    public static int interstitialGain80to100 = 7;
    public static int interstitialGain100 = 5;

    public static int gemsForAd = 20;
    public static int gemsForTime = 5;
    public static int gemsForFollow = 10;
    public static float minSecondReward = 10;

    public static int gemsForAdsDayMax = 10;

    //AdRules

    public static bool remove_ads_with_purchase = false;

    /// <summary>
    /// These offer chances are fractions, and each comes from one gameover_offer_* remote key. The
    /// field list runs a to e in the same order as the keys.
    /// </summary>
    public static float AdRule_adForGemsPercentage = .2f;
    public static float AdRule_removeAdsPercentage = .13f;
    public static float AdRule_tryBoatPercentage = .7f;
    public static float AdRule_gemsForSocialPercentage = .0f;
    public static float AdRule_boatsForGemsPercentage = .5f;

    public static int upgradeForAdNotificationCount = 0;
    public static bool upgradeForAdUsed = false;

    //Leaderboard
    public static bool loggedIn = false;
    public static bool hadSuccessfulLogin = false;

    public static int timesUpgradedInLevel = 0;
    public static int timesRateUsShown = 0;

    /// <summary>
    /// ClearShips runs before SaveShopData, so the shop file is left holding only the default ship.
    /// The fresh SaveData is serialized without CreateSaveData, so the file holds that object's
    /// initial values, not the current statics. Apart from the ship fields and score, the in-memory
    /// statics are left as they were.
    /// </summary>
    public static void ResetData()
    {
        ClearShips();

        SaveShopData();
        PlayerPrefs.DeleteAll();
        using (Stream stream = File.Open(savePath, FileMode.Create))
        {
            var bFormatter = new BinaryFormatter();
            bFormatter.Serialize(stream, new SaveData());
        }
        score = 0;
    }

    public static void ClearShips()
    {
        boughtShips = new List<string>(new[] { defaultAndroidShip });

        selectedShipName = defaultAndroidShip;
    }

    /// <summary>
    /// FileMode.Create overwrites any earlier file. CreateSaveData fills the object before it is
    /// serialized, unlike the blank object that ResetData writes.
    /// </summary>
    public static void SaveData()
    {
        using (Stream stream = File.Open(savePath, FileMode.Create))
        {
            BinaryFormatter bFormatter = new BinaryFormatter();
            SaveData data = new SaveData();
            data.CreateSaveData();
            bFormatter.Serialize(stream, data);
        }
    }

    /// <summary>
    /// When the binary file exists, ApplyData pushes its contents into the statics. The finally
    /// block closes the stream even if deserialization throws, though the exception still reaches
    /// the caller. Without the file, values come from PlayerPrefs instead.
    /// </summary>
    public static void LoadData()
    {
        if (File.Exists(savePath))
        {
            BinaryFormatter bFormatter = new BinaryFormatter();
            FileStream stream = File.Open(savePath, FileMode.Open);
            try
            {
                SaveData saveData = (SaveData)bFormatter.Deserialize(stream);
                saveData.ApplyData();
            }
            finally
            {
                stream.Close();
            }
        }
        else
        {
            selectedShipName = PlayerPrefs.GetString("selectedShipName", defaultAndroidShip);

            recievedUpdate2 = Prefs.GetBool("recievedUpdate2", false);
            bestEndOfRunScore = Prefs.GetDouble("bestEndOfRunScore", 0);
            bestFlipsInRun = PlayerPrefs.GetInt("bestFlipsInRun", 0);
            perfectLandingStreak = PlayerPrefs.GetInt("perfectLandingStreak", 0);
            gameCount = PlayerPrefs.GetInt("gameCount", 0);
            missionsSeen = PlayerPrefs.GetInt("missionsSeen", 0);
            // Several PlayerPrefs keys differ from the field names. flipCount reads "totalFlips",
            // boostLevel reads "fuelTankLevel", and earningLevel reads "flipPointLevel". Levels
            // default to 1 and counters to 0.
            flipCount = PlayerPrefs.GetInt("totalFlips", 0);
            startingLevel = PlayerPrefs.GetInt("startingLevel", 0);

            totalScore = Prefs.GetDouble("totalScore", 0);
            secondCurrency = PlayerPrefs.GetInt("secondCurrency", 0);
            totalDistance = Prefs.GetDouble("totalDistance", 0);
            speedLevel = PlayerPrefs.GetInt("speedLevel", 1);
            boostLevel = PlayerPrefs.GetInt("fuelTankLevel", 1);
            earningLevel = PlayerPrefs.GetInt("flipPointLevel", 1);
            offlinePointLevel = PlayerPrefs.GetInt("offlinePointLevel", 1);
            bestDistance = Prefs.GetDouble("bestDistance", 0);
            bestTravelDistance = Prefs.GetDouble("bestTravelDistance", 0);

            tutorialCompleted = Prefs.GetBool("tutorialCompleted", false);

            // Writing the binary file here means the next LoadData call takes the file branch and
            // skips PlayerPrefs.
            SaveData();
        }
    }

    public static bool TelbetorFollowAvailable()
    {
        // This is true while at least one of the three follow flags is still false. It becomes
        // false only once all three are set.
        if (!Var.telbetorFbFollow || !Var.telbetorInstagramFollow || !Var.telbetorTwitterFollow)
            return true;
        else return false;
    }

    public static bool RennotraFollowAvailable()
    {
        // Works the same way as TelbetorFollowAvailable, but over the three rennotra flags.
        if (!Var.rennotraFbFollow || !Var.rennotraInstagramFollow || !Var.rennotraTwitterFollow)
            return true;
        else return false;
    }

    public static void SaveSocialFollow(string webLink)
    {
        // Each check is an independent exact string comparison against the web links below, not an
        // else-if chain. A link that matches none of them sets no flag, but the save below still
        // runs. For example, passing twitterWebLink sets only telbetorTwitterFollow.
        if (webLink == facebookWebLinkRennotra)
        {
            Var.rennotraFbFollow = true;
        }
        if (webLink == instagramWebLinkRennotra)
        {
            Var.rennotraInstagramFollow = true;
        }
        if (webLink == twitterWebLinkRennotra)
        {
            Var.rennotraTwitterFollow = true;
        }
        if (webLink == facebookWebLink)
        {
            Var.telbetorFbFollow = true;
        }
        if (webLink == instagramWebLink)
        {
            Var.telbetorInstagramFollow = true;
        }
        if (webLink == twitterWebLink)
        {
            Var.telbetorTwitterFollow = true;
        }
        SaveData();
    }

    /// <summary>
    /// The limit is in seconds and is measured against Time.time in GetRemoteSettings.
    /// </summary>
    private static float Timeout = 8f;

    public static IEnumerator GetRemoteSettings(float startTime)
    {
        // The loop yields one frame at a time until any remote setting has arrived or Timeout
        // seconds have passed since startTime. Given startTime 2, it gives up at Time.time 10.
        while (RemoteSettings.GetCount() == 0 && Time.time - startTime < Timeout)
        {
            yield return null;
        }


        // Each getter passes the current field as its default. On a timeout, or for a missing key,
        // the value therefore stays as it was.
        maxSecondReward = RemoteSettings.GetInt("lucky_find_max_gems", maxSecondReward);
        maxDailySecondCurrency = RemoteSettings.GetInt("lucky_find_daily_gems", maxDailySecondCurrency);
        sinksNeededForDucky = RemoteSettings.GetInt("ducky_fail_count", sinksNeededForDucky);
        maxUpgradeForAdNotifications = RemoteSettings.GetInt("free_upgrade_wait_time", maxUpgradeForAdNotifications);
        rateUsLevel = RemoteSettings.GetInt("rate_us_level", rateUsLevel);
        luckyFindExtraGemsChance = RemoteSettings.GetInt("lucky_find_extra_gems_chance", luckyFindExtraGemsChance);
        // This coroutine also writes SecretMenu.settingsVersion, a field outside this class.
        SecretMenu.settingsVersion = RemoteSettings.GetInt("settings_version", SecretMenu.settingsVersion);
        mysteryBoxChance = RemoteSettings.GetInt("mystery_box_chance", mysteryBoxChance);

        //Gem rewards
        gemsForAd = RemoteSettings.GetInt("gems_for_ad", gemsForAd);
        gemsForTime = RemoteSettings.GetInt("gems_for_time", gemsForTime);
        gemsForFollow = RemoteSettings.GetInt("gems_for_follow", gemsForFollow);
        gemsForAdsDayMax = RemoteSettings.GetInt("gems_for_ads_day_total", gemsForAdsDayMax);

        //Interstitial Stuff
        interstitialGain0to20 = RemoteSettings.GetInt("interstitial_gain_0-20", interstitialGain0to20);
        intersitialGain20to40 = RemoteSettings.GetInt("interstitial_gain_20-40", intersitialGain20to40);
        interstitialGain40to60 = RemoteSettings.GetInt("interstitial_gain_40-60", interstitialGain40to60);
        interstitialGain60to80 = RemoteSettings.GetInt("interstitial_gain_60-80", interstitialGain60to80);
        interstitialGain80to100 = RemoteSettings.GetInt("interstitial_gain_80-100", interstitialGain80to100);
        interstitialGain100 = RemoteSettings.GetInt("interstitial_gain_100", interstitialGain100);
        interstitialFrequency = RemoteSettings.GetInt("interstitial_total", interstitialFrequency);
        interstitialRewardedReduction = RemoteSettings.GetInt("interstitial_rewarded_subtraction", interstitialRewardedReduction);

        //AdRules
        AdRule_adForGemsPercentage = RemoteSettings.GetFloat("gameover_offer_a_chance", AdRule_adForGemsPercentage);
        AdRule_removeAdsPercentage = RemoteSettings.GetFloat("gameover_offer_b_chance", AdRule_removeAdsPercentage);
        AdRule_tryBoatPercentage = RemoteSettings.GetFloat("gameover_offer_c_chance", AdRule_tryBoatPercentage);
        AdRule_gemsForSocialPercentage = RemoteSettings.GetFloat("gameover_offer_d_chance", AdRule_gemsForSocialPercentage);
        AdRule_boatsForGemsPercentage = RemoteSettings.GetFloat("gameover_offer_e_chance", AdRule_boatsForGemsPercentage);

        remove_ads_with_purchase = RemoteSettings.GetBool("remove_ads_with_purchase", remove_ads_with_purchase);

        freeGemsWaitTime = RemoteSettings.GetFloat("free_gems_wait_hours", freeGemsWaitTime);

        interstitialSmallGain = RemoteSettings.GetInt("interstitial_short_run_android", interstitialSmallGain);
        interstitialBigRaceBonus = RemoteSettings.GetInt("interstitial_long_run_bonus_android", interstitialBigRaceBonus);
    }

    /// <summary>
    /// If deserialization throws, the stream is still closed and the exception reaches the caller,
    /// leaving boughtShips unchanged. With no file, ClearShips resets both the bought list and
    /// selectedShipName to the default ship.
    /// </summary>
    public static void LoadShopData()
    {
        if (File.Exists(Application.persistentDataPath + shopSaveString))
        {
            BinaryFormatter bFormatter = new BinaryFormatter();
            FileStream stream = File.Open(Application.persistentDataPath + shopSaveString, FileMode.Open);

            ShopData shopData;
            try
            {
                shopData = (ShopData)bFormatter.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }
            boughtShips = shopData.boughtShips;
        }
        else
        {
            ClearShips();
        }
    }

    /// <summary>
    /// File.Create replaces any earlier shop file. The list is stored inside a ShopData wrapper,
    /// which is the type LoadShopData casts back to.
    /// </summary>
    public static void SaveShopData()
    {
        BinaryFormatter bFormatter = new BinaryFormatter();
        FileStream stream = File.Create(Application.persistentDataPath + shopSaveString);
        ShopData data = new ShopData();
        data.boughtShips = boughtShips;
        bFormatter.Serialize(stream, data);
        stream.Close();
    }

    /// <summary>
    /// Returns null both when the file is missing and when deserialization fails for any reason,
    /// because the catch swallows the exception. Callers have to handle null as "no saved
    /// missions".
    /// </summary>
    public static CurrentMissions LoadMissionData()
    {
        if (File.Exists(Application.persistentDataPath + missionSaveString))
        {
            BinaryFormatter bFormatter = new BinaryFormatter();
            FileStream stream = File.Open(Application.persistentDataPath + missionSaveString, FileMode.Open);

            CurrentMissions missionData;
            try
            {
                missionData = (CurrentMissions)bFormatter.Deserialize(stream);
            }
            catch
            {
                stream.Close();
                return null;
            }
            stream.Close();
            return missionData;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Reads The.missionScreen.missions at indexes 0 to 2, so that collection needs at least three
    /// entries when this is called. Each mission's challenge, target value, completion state and
    /// reward are copied into a MissionSaveData.
    /// </summary>
    public static void SaveMissionData()
    {
        BinaryFormatter bFormatter = new BinaryFormatter();
        FileStream stream = File.Create(Application.persistentDataPath + missionSaveString);

        MissionSaveData[] missions = new MissionSaveData[3];
        for (int i = 0; i < 3; i++)
        {
            missions[i] = new MissionSaveData(The.missionScreen.missions[i].challenge, The.missionScreen.missions[i].challangeCompleteValue, The.missionScreen.missions[i].complete, The.missionScreen.missions[i].reward);
        }

        bFormatter.Serialize(stream, new CurrentMissions(missions));
        stream.Close();
    }
    #endregion

    public static float suffixSize = 50;

    //Links
    public static string privacyPolicyLink = "https://legal.publisher.example/privacypolicy";
    /// <summary>
    /// SaveSocialFollow matches incoming links exactly against the web links in this block. A link
    /// passed there must therefore equal one of these strings character for character to count as
    /// followed.
    /// </summary>
    public static string instagramWebLink = "http://www.instagram.com/samplepublisher/";
    public static string instagramAppLink = "instagram://user?username=samplepublisher";
    public static string facebookWebLink = "http://www.facebook.com/samplepublisher/";
    public static string facebookAppLinkIOS = "fb://profile/000000000000001";
    public static string facebookAppLinkAndroid = "fb://page/000000000000001";
    public static string twitterWebLink = "http://twitter.com/samplepublisher";
    public static string twitterAppLink = "twitter://user?user_id=0000000001";

    public static string instagramWebLinkRennotra = "http://www.instagram.com/samplestudio/";
    public static string instagramAppLinkRennotra = "instagram://user?username=samplestudio";
    public static string facebookWebLinkRennotra = "http://www.facebook.com/samplestudio/";
    public static string facebookAppLinkIOSRennotra = "fb://profile/000000000000002";
    public static string facebookAppLinkAndroidRennotra = "fb://page/000000000000002";
    public static string twitterWebLinkRennotra = "https://twitter.com/samplestudio";
    public static string twitterAppLinkRennotra = "twitter://user?user_id=0000000002";

    /// <summary>
    /// SaveSocialFollow sets these six flags, TelbetorFollowAvailable and RennotraFollowAvailable
    /// read them, and SaveData persists them.
    /// </summary>
    public static bool rennotraFbFollow = false;
    public static bool rennotraInstagramFollow = false;
    public static bool rennotraTwitterFollow = false;

    public static bool telbetorFbFollow = false;
    public static bool telbetorInstagramFollow = false;
    public static bool telbetorTwitterFollow = false;

    //New app reviews
    public static string playStoreLink = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";
    public static string appStoreLink = "https://itunes.apple.com/us/app/flippy-boat/idYOUR_APP_ID?mt=8";

    //Leaderboards
    public static string leaderboardAndroid = "YOUR_ANDROID_LEADERBOARD_ID";
    public static string leaderboardIOS = "YOUR_IOS_LEADERBOARD_ID";
}

/// <summary>
/// Serializable wrapper, so that SaveShopData and LoadShopData read and write the ship list as a
/// single object.
/// </summary>
[Serializable]
public class ShopData
{
    public List<string> boughtShips;
}

/// <summary>
/// The object that SaveMissionData writes and LoadMissionData returns, holding the three mission
/// snapshots.
/// </summary>
[Serializable]
public class CurrentMissions
{
    public MissionSaveData[] missions;

    public CurrentMissions(MissionSaveData[] missions)
    {
        this.missions = missions;
    }
}

/// <summary>
/// A serializable snapshot of one mission, built from a mission screen entry by SaveMissionData.
/// </summary>
[Serializable]
public class MissionSaveData
{
    public ChallengeType challenge;
    public double challangeCompleteValue;
    public bool complete;
    public int reward;

    public MissionSaveData(ChallengeType challenge, double challangeCompleteValue, bool complete, int reward)
    {
        this.challenge = challenge;
        this.challangeCompleteValue = challangeCompleteValue;
        this.complete = complete;
        this.reward = reward;
    }
}
