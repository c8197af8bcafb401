/*
 * The store panel. It lists three unlockable items taken from GameManager's kid dictionary and
 * greys out the watch-video buttons for items that are already unlocked, as well as the buy button
 * once everything is owned. Each category button first pops the store. If that item is still
 * locked, the button fills InAppPurchases' pending unlock fields and starts an incentivized ad.
 */
using UnityEngine;
using System.Collections.Generic;

public class StorePanel : BasePanel {

	public Texture[] itemsTextures;
    public UITexture[] watchVideoButtons;
    public UIButton buyButton;
    public Texture watchButtonGreyed;
    public Texture buyButtonGreyed;

    /// <summary>
    /// Filled in Awake so it is ready before Start and the click handlers index into it. Index i
    /// lines up with itemsTextures[i] and watchVideoButtons[i].
    /// </summary>
    private List<BaseItem> categoriesList;
	
	// Use this for initialization
	void Awake()
    {
        categoriesList = new List<BaseItem>();
        // The keys "1", "2" and "3" must exist in kidDictionary, or Awake throws.
        categoriesList.Add(Singleton<GameManager>.Instance.kidDictionary["1"]);
        categoriesList.Add(Singleton<GameManager>.Instance.kidDictionary["2"]);
        categoriesList.Add(Singleton<GameManager>.Instance.kidDictionary["3"]);
	}
    void Start()
    {
        GoogleAnalytics.LogScreenView("StoreScreen");
        // For each unlocked item, the matching watch-video button gets the greyed texture and is
        // disabled, so only locked items can be unlocked again.
        for (int i = 0; i < categoriesList.Count; i++)
        {
            if (!categoriesList[i].isLocked)
            {
                watchVideoButtons[i].mainTexture = watchButtonGreyed;
                watchVideoButtons[i].transform.GetComponent<UIButton>().isEnabled = false;
            }
        }
        // Once everything is unlocked, the buy button is disabled and greyed as well.
        if(Singleton<InAppPurchases>.Instance.EverythingUnlocked)
        {
            buyButton.isEnabled = false;
            buyButton.transform.GetComponent<UITexture>().mainTexture = buyButtonGreyed; 
        }
	}
    /// <summary>
    /// The store is popped before the ad starts. If the item is already unlocked, the click just
    /// closes the store.
    /// </summary>
    public void OnCategoryOneClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
        if (categoriesList[0].isLocked)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlockText = "Veggies Category";
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[0];
            Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[0];
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);    
        }
    }
    public void OnCategoryTwoClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
        if (categoriesList[1].isLocked)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlockText = "Eggs Category";
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[1];
            Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[1];
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);    
        }
    }
    public void OnCategoryThreeClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
        if (categoriesList[2].isLocked)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlockText = "Bacons Category";
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[2];
            Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[2];
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);    
        }
    }

    /// <summary>
    /// Pops the store and then starts the purchase through InAppPurchases.
    /// </summary>
    public void OnUnlockEverythingClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
        Singleton<InAppPurchases>.Instance.purchaseEverything();
        
    }
    public void OnCloseButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
    }
    public void OnRestoreButtonClicked()
    {

    }
}
