/*
 * This popup offers a video for the item held by InAppPurchases, whose text and texture Start
 * copies in, so they must be set before it starts. Watching pops this panel first, so whatever the
 * ad flow pushes next lands above the panel below it.
 */
using UnityEngine;

public class WatchVideoPopup : BasePanel {

    public UILabel itemText;
    public UITexture itemTexture;

	// Use this for initialization
	void Start () {

        itemText.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
        itemTexture.mainTexture = Singleton<InAppPurchases>.Instance.itemToUnlockTexture;
	}

    public void OnWatchVideoClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
    }

    public void OnCloseButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
    }
}
