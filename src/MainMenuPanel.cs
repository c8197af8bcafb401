/*
 * Drives the main menu: it hides the banner ad, sets the sound toggle icons from the global
 * listener volume, starts the menu music, and routes each button to a navigation push or a
 * GameManager call.
 */
using UnityEngine;
using UnityEngine.Advertisements;

[AddComponentMenu("GameState/MainMenu")]
public class MainMenuPanel : BasePanel {

    public GameObject soundOn, soundOff;
    /// <summary>
    /// Mirrors whether AudioListener.volume is non-zero. Start sets it from the volume, and
    /// SoundOnButtonPressed flips both together.
    /// </summary>
    private bool isSoundOn = true;

	// Use this for initialization
	void Start () {

        AdvertisementManager.Instance.HideBannerAd();
        //initialize sound objects
        if (AudioListener.volume == 0)
        {
            // With the volume at 0 the "off" icon is shown, so the toggle matches the mute that
            // was already in effect.
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            isSoundOn = false;
        }
        else
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        //Analytics screen logging
        GoogleAnalytics.LogScreenView("Main Menu");
        //start background music
        Singleton<SoundManager>.Instance.BGMSource.Stop();
        Singleton<SoundManager>.Instance.BGMSource.clip = Singleton<SoundManager>.Instance.menuBG;
        Singleton<SoundManager>.Instance.BGMSource.Play();

	}
    void Update()
    {

    }
	//to switch between Selection screen
	public void PlayButtonPressed () {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        EmitShineParticles.Instance.EmitTheParticles();
        // The panel change is delayed 1.5 seconds through Invoke by name, so the string must match
        // PlayButtonPressedDelayed.
        Invoke("PlayButtonPressedDelayed", 1.5f);
	}
    public void PlayButtonPressedDelayed()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
    }
	//to switch between status 'sound on' and 'sound off'
	public void SoundOnButtonPressed(){
        // Muting sets the global listener volume, which silences every source. The click sound is
        // played only in the unmute branch, after the volume is back at 1, so it can be heard.
        if (isSoundOn == true)
        {

            AudioListener.volume = 0;
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            isSoundOn = false;

        }
        else
        {
            AudioListener.volume = 1;
            Singleton<SoundManager>.Instance.PlayButtonClickSound();
            soundOn.SetActive(true);
            soundOff.SetActive(false);
            isSoundOn = true;

        }
	}

    public void OnMoreGamesButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        Singleton<GameManager>.Instance.ShowMoreApps();
    }
	//Displays rate us popup
	public void RateUsButtonPressed(){
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUs);
	}
    public void OnPrivacyPolicyButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
    }
    public void DailybonusButton()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.dailyBonusPopup);
    }
    public void StoreButtonPressed()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
    }

}
