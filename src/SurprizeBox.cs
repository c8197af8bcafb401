/*
 * Controls a timed surprise-box icon that offers the first still-locked item in its list,
 * currently only kid "3". Start records the first locked index in PlayerPrefs under SBOX_ITEMS,
 * hides the icon and, if an item is still locked, shows it after 10 seconds, or 25 seconds when
 * the ad manager says a first session has been played. The icon stays up for 20 seconds before
 * shrinking away. Clicking it fills the purchase fields and opens the watch-video popup, and
 * RewardUser stores the next index and retires the box.
 */
using UnityEngine;
using System.Collections.Generic;

public class SurprizeBox : MonoBehaviour {

    /// <summary>
    /// Fixed in Start as the list size, currently 1.
    /// </summary>
    private int itemsToUnlockCount;
    public string[] categoriesText;
    public Texture[] categoriesTextures;

    private bool surprizeBoxUsed;
    /// <summary>
    /// Set by a click and cleared by ToggleSurprizeBoxClicked; RewardUser acts only while it is
    /// true.
    /// </summary>
    private bool surprizeBoxClick;
    private int surprizeBoxItemIndex;

    private List<BaseItem> itemsToUnlock;

	void Start () {

        itemsToUnlock = new List<BaseItem>();

        itemsToUnlock.Add(Singleton<GameManager>.Instance.kidDictionary["3"]);
        itemsToUnlockCount = itemsToUnlock.Count;

        int itemIndex = 0;
        // Stops at the first locked item. If none is locked, itemIndex ends equal to the count,
        // for example 1 when kid "3" is unlocked.
        for (; itemIndex < itemsToUnlockCount; itemIndex++)
        {
            if (itemsToUnlock[itemIndex].isLocked)
            {
                break;
            }
        }

        PlayerPrefs.SetInt("SBOX_ITEMS", itemIndex);
        PlayerPrefs.Save();

        // The icon is hidden at start either way; only the TurnOnIcon timer shows it.
        this.gameObject.SetActive(false);

        //if all items are unlocked, disable Surprize Box and dont wait for anymore
        if(itemIndex < itemsToUnlockCount)
        {
            if (!surprizeBoxUsed)
            {
                if (AdvertisementManager.Instance.firstSessionPlayed)
                {
                    Invoke("TurnOnIcon", 10f);
                }
                else
                {
                    Invoke("TurnOnIcon", 25f);
                }
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the icon with particles and schedules it to disappear 20 seconds later.
    /// </summary>
    void TurnOnIcon()
    {
        //emit particles
        EmitShineParticles.Instance.EmitTheParticles();
        this.gameObject.SetActive(true);
        Invoke("TurnOffIcon", 20f);
    }

    /// <summary>
    /// Plays the scale tween in reverse, then retires the box 1 second later so the shrink can
    /// finish.
    /// </summary>
    void TurnOffIcon()
    {
        this.gameObject.GetComponent<TweenScale>().PlayReverse();
        Invoke("TurnOffSurprizeBox", 1f);
    }


    public void OnSurprizeBoxClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        surprizeBoxClick = true;
        // The search resumes from the stored index, so items before it are skipped even if they
        // are locked again.
        int index = PlayerPrefs.GetInt("SBOX_ITEMS", 0);

        int itemIndex = index;
        for(; itemIndex < itemsToUnlockCount; itemIndex++)
        {
            if (itemsToUnlock[itemIndex].isLocked)
            {
                break;
            }
        }

        PlayerPrefs.SetInt("SBOX_ITEMS", itemIndex);
        PlayerPrefs.Save();

        if (itemIndex < itemsToUnlockCount)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock[itemIndex];
            Singleton<InAppPurchases>.Instance.itemToUnlockText = categoriesText[itemIndex];
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = categoriesTextures[itemIndex];
            // The index after the offered item, saved by RewardUser so the next search starts past
            // it.
            surprizeBoxItemIndex = itemIndex + 1;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
    }

    public void TurnOffSurprizeBox()
    {
        surprizeBoxUsed = true;
        this.gameObject.SetActive(false);

    }

    /// <summary>
    /// Acts only after a box click. It writes the advanced index without calling PlayerPrefs.Save,
    /// then hides the box for good.
    /// </summary>
    public void RewardUser()
    {
        if (surprizeBoxClick)
        {
            PlayerPrefs.SetInt("SBOX_ITEMS", surprizeBoxItemIndex);
            TurnOffSurprizeBox();
        }
        
    }

    public void ToggleSurprizeBoxClicked()
    {
        if (surprizeBoxClick)
        {
            surprizeBoxClick = false;
        }
    }
}
