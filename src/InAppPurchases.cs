/*
 * This class holds the item a reward is for, along with the text and texture WatchVideoPopup
 * shows. When billing reports the purchase paid, buying everything saves a flag and unlocks every
 * kid; a finished video unlocks only itemToUnlock. Both paths end in Congratulate, which pushes
 * the congratulation popup and broadcasts UpdateUIChanges.
 */
using UnityEngine;

public class InAppPurchases : MonoBehaviour {

    public BaseItem itemToUnlock;
    public string itemToUnlockText;
    public Texture itemToUnlockTexture;

    public bool EverythingUnlocked
    {
        get { return PlayerPrefs.GetInt("EVERYTHING_UNLOCKED", 0) == 1; }
    }

    public void purchaseEverything()
    {
        // The product id is the bundle id with ".unlockeverything" appended.
        Billing.Purchase(Constants.GAME_BUNDLE_ID + ".unlockeverything", OnPurchaseEverything);
    }

    void OnPurchaseEverything(bool paid)
    {
        if (paid)
        {
            PlayerPrefs.SetInt("EVERYTHING_UNLOCKED", 1);
            foreach (BaseItem kid in Singleton<GameManager>.Instance.kidDictionary.Values)
            {
                Singleton<GameManager>.Instance.Unlock(kid);
            }
            Congratulate();
        }
    }

    //reached by the broadcast when a video finished
    public void RewardUser()
    {
        Singleton<GameManager>.Instance.Unlock(itemToUnlock);
        Congratulate();
    }

    void Congratulate()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.StoreCongratzPopup);
        NGUITools.Broadcast("UpdateUIChanges");
    }
}
