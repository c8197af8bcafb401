/*
 * Runs character selection. Start shows an interstitial, reveals the unlocked entries and clears
 * the unlock flag. Left and right buttons cycle an index whose range depends on whether kid "3" is
 * unlocked, and MoveForward brings that kid to the front. Tapping a kid either stores it in
 * GameManager and opens gameplay after 1.5 seconds, or fills the purchase fields and opens the
 * watch-video popup.
 */
using UnityEngine;

[AddComponentMenu("GameState/SelectionScreen")]
public class SelectionScreenPanel : BasePanel {

    public GameObject[] kids;
    /// <summary>
    /// Starts at 0 and is kept in 0 to 3 when kid "3" is unlocked, or in 0 to 2 otherwise.
    /// </summary>
    private int selectedKidIndex;

    public GameObject[] selectionObjectsItems;

	void Start () {
        ShowAd();
        InitializeSelectionArray();
        AdvertisementManager.Instance.HideBannerAd();
        Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
        GoogleAnalytics.LogScreenView("Selection Screen");
    }

	void Update () {
    }

    void ShowAd()
    {
        Debug.Log("Selection Screen Interst");
        AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
    }

    public void InitializeSelectionArray()
    {
        int i = 0;
        // i advances for every key, locked or not, so selectionObjectsItems[i] corresponds to the
        // i-th key enumerated. Locked entries keep whatever state they already had.
        foreach (string kidName in Singleton<GameManager>.Instance.kidDictionary.Keys)
        {
            if(!Singleton<GameManager>.Instance.kidDictionary[kidName].isLocked)
            {
                // Hides the item's first child and then shows the item itself.
                selectionObjectsItems[i].transform.GetChild(0).gameObject.SetActive(false);
                selectionObjectsItems[i].SetActive(true);
            }
            i++;
        }
    }

    public void RightButton()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        // The wrap point depends on whether kid "3" is unlocked. For example, with it unlocked,
        // pressing right at index 3 goes to 0; with it locked, pressing right at index 2 goes to
        // 0.
        if (!Singleton<GameManager>.Instance.kidDictionary["3"].isLocked)
        {
            if (selectedKidIndex < 3)
            {
                selectedKidIndex++;
            }
            else
            {
                selectedKidIndex = 0;
            }
        }
        else
        {
            if (selectedKidIndex < 2)
            {
             selectedKidIndex++;
            }
            else
            {
                selectedKidIndex = 0;
            }
        }
        
        MoveForward(selectedKidIndex);

    }

    public void LeftButton()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();

        // The mirror of RightButton: pressing left at 0 wraps to 3, or to 2 while kid "3" is
        // locked.
        if (!Singleton<GameManager>.Instance.kidDictionary["3"].isLocked)
        {
            if (selectedKidIndex > 0)
            {
                selectedKidIndex--;

            }
            else
            {
                selectedKidIndex = 3;
            }
        }
        else
        {
            if (selectedKidIndex > 0)
            {
                selectedKidIndex--;

            }
            else
            {
                selectedKidIndex = 2;
            }
        }

        MoveForward(selectedKidIndex);

    }

    /// <summary>
    /// The selected kid gets depth 4 against 2 for the others, so it draws on top. Its scale tween
    /// plays forward while the others reverse, and only its second child is shown.
    /// </summary>
    public void MoveForward(int index)
    {
        for(int i = 0; i < kids.Length; i++)
        {
            if (i == index)
            {
                kids[i].GetComponent<UITexture>().depth = 4;
                kids[i].GetComponent<TweenScale>().PlayForward();
                kids[i].transform.GetChild(1).gameObject.SetActive(true);

            }
            else
            {
                kids[i].GetComponent<UITexture>().depth = 2;
                kids[i].GetComponent<TweenScale>().PlayReverse();
                kids[i].transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }

    public void SelectKid(GameObject kid)
    {
        // The tapped object's name serves both as the index and as the kidDictionary key, so it
        // must be an integer string that exists as a key.
        selectedKidIndex = int.Parse(kid.name);
        MoveForward(selectedKidIndex);
        EmitShineParticles.Instance.EmitTheParticles();

        if (!Singleton<GameManager>.Instance.kidDictionary[kid.name].isLocked)
        {
            Debug.Log("helo");
            // Stores the choice for GameplayPanel.Start, which uses it to pick kidTexture. The
            // scene change waits 1.5 seconds through Invoke by name.
            Singleton<GameManager>.Instance.selectedKid = selectedKidIndex;
            Invoke("DelayedSelection", 1.5f);

        }
        else
        {
            // Fills the three purchase fields before the popup is pushed, so the popup has the
            // item, its name and its texture ready when it opens.
            Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.kidDictionary[kid.name];
            Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.kidDictionary[kid.name].itemName;
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = kid.GetComponent<UITexture>().mainTexture;

            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);

        }
    }

    void DelayedSelection()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.GamePlay);
    }

    

    /// <summary>
    /// Re-runs InitializeSelectionArray so that newly unlocked kids are revealed, then emits
    /// particles.
    /// </summary>
    void UpdateUIChanges()
    {
        InitializeSelectionArray();
        EmitShineParticles.Instance.EmitTheParticles();
    }

}
