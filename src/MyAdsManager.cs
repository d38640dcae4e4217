/*
 * Handles what other code calls when a login, a video ad or a purchase finishes, and turns each
 * into a reward or a UI callback. Awake sets Instance, and Start initialises the Facebook SDK.
 * Coins go into the PlayerPrefs key "sTotalCoinsAvaliable" through Add_Coins, unlocks go through
 * PlayerPrefs and GameManager, and screens are told to continue through
 * ExternalInterfaceHandler.Instance. The remaining methods send named custom events to Fabric
 * Answers, most with a level number appended.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

using GooglePlayGames;

using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Quests;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi.Multiplayer;
using Fabric.Answers;

public class MyAdsManager : MonoBehaviour
{

    /// <summary>
    /// Overwritten by every Awake, so it points to the most recently awoken copy.
    /// </summary>
    public static MyAdsManager Instance = null;
    bool loginToFB = false;

    /// <summary>
    /// Holds "TotalCashA" only after Start has run; before that it is null.
    /// </summary>
    public static string TotalCoins;

    public int _iFinalRewardInGame = 0;
    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        TotalCoins = "TotalCashA";
        Facebook.Unity.FB.Init();

    }

    /// <summary>
    /// Acts as a toggle: a signed-in user is signed out and reported as signed out, otherwise
    /// authentication starts and its callback reports the result.
    /// </summary>
    public void OnCallAuthenticate()
    {
        if (Social.localUser.authenticated)
        {
            Zenritro_GPGManager.signOut();
            OnAuthenticationResponse(false);
        }
        else
        {
            Social.localUser.Authenticate(OnAuthenticationResponse);
        }
    }

    void OnAuthenticationResponse(bool isSignedIn)
    {
        if (isSignedIn)
        {
            ExternalInterfaceHandler.Instance.OnSignedInResponse();
        }
        else
        {
           

            ExternalInterfaceHandler.Instance.OnSignedOutResponse();
        }
    }

    //VIDEO ADS
    public void VideoSucces_WatchandEarn()
    {
        // Grants the single video reward, then shows the watch-video popup so a doubled reward can
        // be offered.
        Add_Coins(GameConfigs2018.mee.videoRewardCoinsToAdd);
        if (WatchVideoPop.Instance)
        {
            WatchVideoPop.Instance.gameObject.SetActive(true);
        }
    }

    public void VideoSucces_WatchandEarnDouble()
    {
        // Doubled reward, e.g. videoRewardCoinsToAdd of 100 adds 200, then the popup closes.
        Add_Coins(GameConfigs2018.mee.videoRewardCoinsToAdd * 2);
        if (WatchVideoPop.Instance)
        {
            WatchVideoPop.Instance.CloseMe();
        }
    }

    public void VideoSucces_ResumeGame()
    {
        ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(eVIDEO_ADS_STATE.ResumeGame);
    }

    public void NoAdsSuccess()
    {
        ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.None);
        ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations !, Ads Removed Successfully..!!");
    }

    public void InAppCoinPurchase(int Index)
    {
        Debug.Log("IN APP COINS :" + Index);

        // Index 1 to 5 selects a coin pack, e.g. 3 adds 55000; any other index adds nothing but
        // still returns to the caller screen below.
        switch (Index)
        {
            case 1:
                Add_Coins(10000);
                break;
            case 2:
                Add_Coins(25000);
                break;
            case 3:
                Add_Coins(55000);
                break;
            case 4:
                Add_Coins(125000);
                break;
            case 5:
                Add_Coins(300000);
                break;
            default:
                break;
        }

        ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.None);
    }

    public void InAppDiscountSuccess()
    {
        // Setting the unlocked-level count to the total level count unlocks every level.
        PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);

        GameManager.Instance.UnlockAllTrains();
        ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations !, All Levels & Cars Unlocked Successfully..!!");
        ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.None);
    }

    public void InAppSuccess_Levels()
    {
        PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
        ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations !, All Levels Unlocked Successfully..!!");
        ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.None);
    }

    public void InAppSuccess_Upgrades()
    {
        GameManager.Instance.UnlockAllTrains();
        ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations !, All Cars Unlocked Successfully..!!");
        ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.None);
    }

    public void InAppSuccess_All()
    {
            // Unlocking everything reuses the discount path, which unlocks both levels and trains.
            InAppDiscountSuccess();
    }

    public void FBLogin()
    {

        // When the SDK is not ready yet, login is not attempted; the flag is set and a toast
        // shown, so the call must be repeated after FB.Init from Start completes.
        if (!Facebook.Unity.FB.IsInitialized)
        {
            loginToFB = true;
            Zenritro_Utils2018.jarToast("Facebook not initialized");
            return;
        }
        Facebook.Unity.FB.LogInWithReadPermissions(new List<string> { "public_profile", "email", "user_friends" }, HandleFBLoginResult);
    }

    protected void HandleFBLoginResult(Facebook.Unity.IResult result)
    {
        // An error is checked before cancellation; a successful login is only logged.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Zenritro_Utils2018.jarToast("FB Error..!");
            loginToFB = false;
        }
        else if (result.Cancelled)
        {
            Debug.Log("Cancelled in FB");

        }
        else
        {

            Debug.Log("Logged in FB Done");


        }
    }



	public void Add_Coins(int _coins)
	{
        // Read, add, write: a missing key reads as 0, e.g. 500 stored plus 10000 stores 10500.
        PlayerPrefs.SetInt("sTotalCoinsAvaliable", PlayerPrefs.GetInt("sTotalCoinsAvaliable") + _coins);

    }

    
    public void MenuPageEvent(int levelNo)
    {
        // Event names join a prefix and the number, e.g. level 3 sends "MenuPage_3", with no
        // attributes.
        Answers.LogCustom("MenuPage_" + levelNo, null);
    }
    public void LevelCompleteEvent(int levelNo)
    {
        Answers.LogCustom("LevelComplete_" + levelNo, null);
    }
    public void LevelFailedEvent(int levelNo)
    {
        Answers.LogCustom("LevelFailed_" + levelNo, null);
    }
    public void GamePlayEvent(int levelNo)
    {
        Answers.LogCustom("GamePlay_" + levelNo, null);
    }
    public void ResumePageEvent(int levelNo)
    {
        Answers.LogCustom("ResumeGame_" + levelNo, null);
    }

    public void PausePageEvent(int levelNo)
    {
        Answers.LogCustom("PauseGame_" + levelNo, null);
    }
   
    public void LSEvent(int levelNo)
    {
        Answers.LogCustom("LS_" + levelNo, null);
    }
    public void UpgradeEvent(int levelNo)
    {
        Answers.LogCustom("UpgradePage_" + levelNo, null);
    }

    /// <summary>
    /// Video ad events use fixed names without a level number.
    /// </summary>
    public void CallVideoAdsEvent()
    {
        Answers.LogCustom("UnityVideo_Call", null);
    }
    public void CallVideoAdsShownEvent()
    {
        Answers.LogCustom("UnityVideo_Shown", null);
    }
    public void CallVideoAdsSuccessEvent()
    {
        Answers.LogCustom("UnityVideo_Success", null);
    }
    public void CallVideoAdsFailedEvent()
    {
        Answers.LogCustom("UnityVideo_Failed", null);
    }

    public void CallRewardVideoAdsEvent()
    {
        Answers.LogCustom("Reward_UnityVideo_Call", null);
    }
    public void CallRewardVideoAdsShownEvent()
    {
        Answers.LogCustom("Reward_UnityVideo_Shown", null);
    }
    public void CallRewardVideoAdsSuccessEvent()
    {
        Answers.LogCustom("Reward_UnityVideo_Success", null);
    }
    public void CallRewardVideoAdsSkipEvent()
    {
        Answers.LogCustom("Reward_UnityVideo_Skpped", null);
    }
    public void CallRewardVideoAdsFailedEvent()
    {
        Answers.LogCustom("Reward_UnityVideo_Failed", null);
    }
}
