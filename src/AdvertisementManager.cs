/*
 * This code wraps the banner and two video placements. Awake reads from PlayerPrefs whether an
 * earlier run got this far, then marks this run. For the main menu loop, ShowAd plays a plain
 * video only when one is ready. For the incentivized loop it plays a rewarded video whose finished
 * result broadcasts RewardUser, which InAppPurchases handles; with no video ready, it broadcasts
 * ToggleSurprizeBoxClicked and pushes the try-later popup instead.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public enum eAdsLoop { MAINMENU, INCENTIVIZED }

public class AdvertisementManager : MonoBehaviour {

    public static AdvertisementManager Instance;
    //true when an earlier run of the game has started
    public bool firstSessionPlayed;

    void Awake()
    {
        Instance = this;
        // The flag is read before it is written, so the first run sees false and every later run
        // sees true.
        firstSessionPlayed = PlayerPrefs.GetInt("FIRST_SESSION_PLAYED", 0) == 1;
        PlayerPrefs.SetInt("FIRST_SESSION_PLAYED", 1);
        PlayerPrefs.Save();
    }

    public void ShowBannerAd()
    {
        Advertisement.Banner.Show("banner");
    }

    public void HideBannerAd()
    {
        Advertisement.Banner.Hide();
    }

    public void ShowAd(eAdsLoop adsLoop)
    {
        if (adsLoop == eAdsLoop.MAINMENU)
        {
            if (Advertisement.IsReady("video"))
            {
                Advertisement.Show("video", null);
            }
        }
        else if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = OnVideoShown;
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            NGUITools.Broadcast("ToggleSurprizeBoxClicked");
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.TryLaterVideoPopup);
        }
    }

    void OnVideoShown(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            NGUITools.Broadcast("RewardUser");
        }
    }
}
