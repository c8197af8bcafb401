/*
 * Covers how locked kids get unlocked: by a rewarded video, which only
 * Advertisement.MakeReadyForTest makes ready, by a purchase that pays only after
 * Billing.PayNextForTest, and through the surprize box on the main menu; NewScene then checks what
 * PlayerPrefs keep for the next run.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class UnlockTests : SceneTest
{
    static BaseItem Kid(string key) { return Singleton<GameManager>.Instance.kidDictionary[key]; }

    [Fact]
    public void LockedKidWithoutVideoOffersTryLater()
    {
        // No video was made ready, so the watch button swaps this popup for the try-later one and
        // kid 1 stays locked.
        Play("MainMenu PlayButtonPressed", "wait 1.5", "SelectionScene SelectKid 1");
        Assert.Equal("MainMenu SelectionScene WatchVideoPopUp", Panels());
        Assert.Equal("Ben", GameObject.Find("ItemName").GetComponent<UILabel>().text);
        Play("WatchVideoPopUp OnWatchVideoClicked");
        Assert.Equal("MainMenu SelectionScene TryLaterVideoPopup", Panels());
        Play("TryLaterVideoPopup OnOKButtonClicked");
        Assert.Equal("MainMenu SelectionScene", Panels());
        Assert.True(Kid("1").isLocked);
    }

    [Fact]
    public void FinishedVideoUnlocksKidForGood()
    {
        Advertisement.MakeReadyForTest("rewardedVideo");
        // The stub's Show reports Finished inside the call, so the unlock is visible with no wait.
        Play("MainMenu PlayButtonPressed", "wait 1.5", "SelectionScene SelectKid 1", "WatchVideoPopUp OnWatchVideoClicked");
        Assert.False(Kid("1").isLocked);
        Assert.Equal("MainMenu SelectionScene StoreCongratzPopup", Panels());
        Assert.False(GameObject.Find("1").transform.GetChild(0).gameObject.activeSelf);
        // The congratulation popup closes between 5.8 and 6.1 s after the unlock.
        Play("wait 5.8");
        Assert.EndsWith("StoreCongratzPopup", Panels());
        Play("wait 0.3");
        Assert.Equal("MainMenu SelectionScene", Panels());
        // A new scene keeps only PlayerPrefs, so the unlock outlives the scene.
        NewScene();
        Assert.False(Kid("1").isLocked);
    }

    [Fact]
    public void StoreCategoryUnlocksWithVideoThenShowsGreyed()
    {
        Advertisement.MakeReadyForTest("rewardedVideo");
        Play("MainMenu StoreButtonPressed", "Store OnCategoryThreeClicked");
        Assert.False(Kid("3").isLocked);
        Assert.True(Kid("1").isLocked);
        Assert.Equal("MainMenu StoreCongratzPopup", Panels());
        Play("MainMenu StoreButtonPressed");
        StorePanel store = Object.FindObjectOfType<StorePanel>();
        // Category three maps to index 2: its button is greyed and disabled, while the first
        // button stays enabled and kid 1 stays locked.
        Assert.Equal("watch button greyed", store.watchVideoButtons[2].mainTexture.name);
        Assert.False(store.watchVideoButtons[2].GetComponent<UIButton>().isEnabled);
        Assert.True(store.watchVideoButtons[0].GetComponent<UIButton>().isEnabled);
    }

    [Fact]
    public void UnlockEverythingOnlyWhenPaid()
    {
        Play("MainMenu PlayButtonPressed", "wait 1.5", "SelectionScene SelectKid 2", "WatchVideoPopUp OnWatchVideoClicked");
        // Without PayNextForTest the purchase answers unpaid on the next frame; the 0.1 s wait,
        // two frames, lets that answer arrive.
        Assert.Contains("Billing buy", Play("TryLaterVideoPopup OnUnlockEverythingClicked", "wait 0.1"));
        Play("MainMenu StoreButtonPressed", "Store OnUnlockEverythingClicked", "wait 0.1");
        Assert.True(Kid("2").isLocked);
        // Both unpaid tries end on the selection screen with no popup open and kid 2 still locked.
        Assert.Equal("MainMenu SelectionScene", Panels());

        Billing.PayNextForTest();
        Play("MainMenu StoreButtonPressed", "Store OnUnlockEverythingClicked", "wait 0.1");
        Assert.False(Kid("1").isLocked || Kid("2").isLocked || Kid("3").isLocked);
        Assert.Equal("MainMenu SelectionScene StoreCongratzPopup", Panels());
        Play("MainMenu StoreButtonPressed");
        StorePanel store = Object.FindObjectOfType<StorePanel>();
        Assert.False(store.buyButton.isEnabled);
        Assert.Equal("buy button greyed", store.buyButton.GetComponent<UITexture>().mainTexture.name);
    }

    [Fact]
    public void SurprizeBoxShowsOnFirstRunThenRewards()
    {
        Assert.Null(GameObject.Find("SurprizeBox"));
        // After the constructor's first second, the box appears between 23.9 and 24.3 s of waiting
        // and goes again after 20.6 to 21 s more.
        Play("wait 23.9");
        Assert.Null(GameObject.Find("SurprizeBox"));
        Play("wait 0.4");
        Assert.NotNull(GameObject.Find("SurprizeBox"));
        Play("wait 20.6");
        Assert.NotNull(GameObject.Find("SurprizeBox"));
        Play("wait 0.4");
        Assert.Null(GameObject.Find("SurprizeBox"));

        // In the next scene, with PlayerPrefs kept, the box comes sooner, between 8.9 and 9.3 s of
        // waiting; it offers kid 3, named Dan, and the finished video unlocks it, counts one box
        // item and hides the box.
        NewScene();
        Play("wait 8.9");
        Assert.Null(GameObject.Find("SurprizeBox"));
        Play("wait 0.4", "SurprizeBox OnSurprizeBoxClicked");
        Assert.Equal("Dan", GameObject.Find("ItemName").GetComponent<UILabel>().text);
        Advertisement.MakeReadyForTest("rewardedVideo");
        Play("WatchVideoPopUp OnWatchVideoClicked");
        Assert.False(Kid("3").isLocked);
        Assert.Equal(1, PlayerPrefs.GetInt("SBOX_ITEMS"));
        Assert.Null(GameObject.Find("SurprizeBox"));
    }

    [Fact]
    public void SurprizeBoxClickWithoutVideoIsReset()
    {
        // A box click that ends in the try-later popup leaves the box on screen, and a later store
        // unlock of kid 3 does not remove it.
        Play("wait 24.5", "SurprizeBox OnSurprizeBoxClicked", "WatchVideoPopUp OnWatchVideoClicked", "TryLaterVideoPopup OnOKButtonClicked");
        Advertisement.MakeReadyForTest("rewardedVideo");
        Play("MainMenu StoreButtonPressed", "Store OnCategoryThreeClicked");
        Assert.False(Kid("3").isLocked);
        Assert.NotNull(GameObject.Find("SurprizeBox"));
    }
}
