/*
 * Checks the menu screens as a player meets them: each test starts on the main menu after one
 * second of frames, sends button commands through Play, and reads the open panels' names with
 * Panels() or looks up objects by name, which GameObject.Find returns only while they are active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
    /// <summary>
    /// Kids sit in objects named "0" to "3"; the highlighted one is the only texture at depth 4,
    /// and Single throws unless exactly one is.
    /// </summary>
    static int HighlightedKid() { return Enumerable.Range(0, 4).Single(i => GameObject.Find(i.ToString()).GetComponent<UITexture>().depth == 4); }

    [Fact]
    public void StartShowsMainMenuWithItsMusic()
    {
        SoundManager sound = Singleton<SoundManager>.Instance;
        Assert.Equal("MainMenu", Panels());
        Assert.True(sound.BGMSource.isPlaying);
        Assert.Same(sound.menuBG, sound.BGMSource.clip);
    }

    [Fact]
    public void SoundToggleMutesAndRestores()
    {
        // The same button both mutes and unmutes, swapping which of the SoundOn and SoundOff
        // objects is active.
        Play("MainMenu SoundOnButtonPressed");
        Assert.Equal(0, AudioListener.volume);
        Assert.NotNull(GameObject.Find("SoundOff"));
        Assert.Null(GameObject.Find("SoundOn"));
        Play("MainMenu SoundOnButtonPressed");
        Assert.Equal(1, AudioListener.volume);
        Assert.NotNull(GameObject.Find("SoundOn"));
    }

    [Fact]
    public void PlayOpensSelectionAfterDelay()
    {
        // The selection panel comes between 1.4 and 1.6 s after the press, which at 0.05 s a frame
        // is frame 28 to 32.
        Play("MainMenu PlayButtonPressed", "wait 1.4");
        Assert.Equal("MainMenu", Panels());
        Play("wait 0.2");
        Assert.Equal("MainMenu SelectionScene", Panels());
    }

    [Fact]
    public void BrowsingWrapsOverUnlockedKids()
    {
        Play("MainMenu PlayButtonPressed", "wait 1.6", "SelectionScene RightButton", "SelectionScene RightButton");
        // Kids 1 and 2 are visited although they are locked in a fresh game, while locked kid 3 is
        // passed over: Right from 2 wraps to 0, and Left from 0 goes back to 2.
        Assert.Equal(2, HighlightedKid());
        Play("SelectionScene RightButton");
        Assert.Equal(0, HighlightedKid());
        Play("SelectionScene LeftButton");
        Assert.Equal(2, HighlightedKid());

        // Once kid 3 is unlocked in memory, it joins the cycle between 2 and 0 in both directions.
        Singleton<GameManager>.Instance.kidDictionary["3"].isLocked = false;
        Play("SelectionScene RightButton");
        Assert.Equal(3, HighlightedKid());
        Play("SelectionScene RightButton");
        Assert.Equal(0, HighlightedKid());
        Play("SelectionScene LeftButton");
        Assert.Equal(3, HighlightedKid());
    }

    [Fact]
    public void PickingUnlockedKidStartsBathWithThatKid()
    {
        Singleton<GameManager>.Instance.kidDictionary["2"].isLocked = false;
        Play("MainMenu PlayButtonPressed", "wait 1.6", "SelectionScene SelectKid 2", "wait 1.4");
        Assert.Equal("MainMenu SelectionScene", Panels());
        Play("wait 0.2");
        Assert.Equal("MainMenu SelectionScene GamePlay", Panels());
        Assert.Equal("kid 2", GameObject.Find("Kid").GetComponent<UITexture>().mainTexture.name);
    }

    [Fact]
    public void RateUsMailsLowRatingsAndSendsHighOnesToStore()
    {
        // A 2-star rating opens a mail link and then leaves only the main menu open; a 5-star
        // rating opens the store page instead.
        string output = Play("MainMenu RateUsButtonPressed", "RateUs btnStarClicked 2", "RateUs btnRate");
        Assert.Contains("OpenURL mailto:info@studio.example?subject=Deficiencies%20in%20Kids%20Bath&body=", output);
        Assert.Equal("MainMenu", Panels());

        output = Play("MainMenu RateUsButtonPressed", "RateUs btnStarClicked 5", "RateUs btnRate");
        Assert.Contains("OpenURL market://details?id=" + Constants.GAME_BUNDLE_ID, output);

        Play("MainMenu RateUsButtonPressed", "RateUs btnNotNow");
        Assert.Equal("MainMenu", Panels());
    }

    [Fact]
    public void MenuButtonsOpenAndCloseTheirPanels()
    {
        Play("MainMenu OnPrivacyPolicyButtonClicked");
        Assert.Equal("MainMenu PrivacyPolicy", Panels());
        Play("PrivacyPolicy OnOkButtonClicked");
        Assert.Equal("MainMenu", Panels());

        // OpenURL only prints here, so the link is read from the text that Play returns.
        Assert.Contains("OpenURL market://search?q=pub:" + Constants.PUBLISHER_NAME, Play("MainMenu OnMoreGamesButtonClicked"));

        Play("MainMenu StoreButtonPressed");
        Assert.Equal("MainMenu Store", Panels());
        Play("Store OnCloseButtonClicked");
        Assert.Equal("MainMenu", Panels());

        Play("MainMenu DailybonusButton");
        Assert.Equal("MainMenu dailyBonusPopup", Panels());
    }
}
