/*
 * A popup offering to unlock everything or to dismiss. On start it clears GameManager's
 * onUnlockCharacterClicked flag.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel {


	// Use this for initialization
	void Start () {
	
        if(Singleton<GameManager>.Instance.onUnlockCharacterClicked)
        {
            Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
        }
	}

    public void OnUnlockEverythingClicked()
	{
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        // Starts the purchase through InAppPurchases and then pops this popup.
        Singleton<InAppPurchases>.Instance.purchaseEverything();
		GameNavigationController.Instance.PopMenu();
	}
	
	public void OnOKButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
    }
		
}
