/*
 * Runs the bathing minigame as a step machine driven by the integer gameFlow, which goes from 1 to
 * 7. The tool order is tweezers, shampoo, shower, body wash, shower, soap and a final shower. Each
 * tool button shows its on-screen tool and the shared progress bar. Update polls that bar every
 * frame, and when it is full the step is closed: the sound loop stops, a happy sound plays, the
 * bar is reset and hidden, and the grid item that was used is greyed out. The next grid item is
 * then enabled and its gesture hint shown. After the last step, TaskFinished reveals the next
 * button, which moves on to dress-up.
 */
using UnityEngine;

[AddComponentMenu("GameState/GameplayPanel")]
public class GameplayPanel : BasePanel {

    /// <summary>
    /// The UITexture on this object is given kidTexture[GameManager.selectedKid] in Start, so
    /// kidTexture needs an entry for every index the selection screen can store.
    /// </summary>
    public GameObject kidObject;
    public Texture[] kidTexture;
    public GameObject tweezerOnScreen;
    public GameObject shampooOnScreen;
    public GameObject showerOnScreen;
    public GameObject bodyWashOnScreen;
    public GameObject soapOnScreen;
    /// <summary>
    /// Must carry a MyScrollViewVertical component, because steps 2, 4 and 6 page it with NextPage
    /// and PreviousPage.
    /// </summary>
    public GameObject toolGrid;
    /// <summary>
    /// Indices 0 to 4 are tweezers, shampoo, shower, body wash and soap, and gridGestures uses the
    /// same indices for each tool's hint. A slot is only clickable while its UIButton and
    /// BoxCollider are enabled, and that is how Update gates which tool handler can run.
    /// </summary>
    public GameObject[] gridItems;
    public GameObject[] gridGestures;
    /// <summary>
    /// One bar is shared by every step. A tool button activates it, and Update resets it to 0 and
    /// hides it once it reads exactly 1.
    /// </summary>
    public UIProgressBar progressBar;
    public GameObject shampooBubbles;
    public GameObject soapBubbles;
    public GameObject bodyWashBubbles;
    public GameObject shampooStack;
    public GameObject bodyWashStack;
    /// <summary>
    /// Read only in step 1, which completes only when this is exactly 6 and the bar is full.
    /// </summary>
    public int tweezNum = 0;
    public UITexture[] dirtItems;
    public UITexture[] mudItems;
    public GameObject nextButton;

    /// <summary>
    /// The current step, from 1 to 7; Update advances it by one each time a step completes.
    /// </summary>
    public int gameFlow = 1;

	// Use this for initialization
	void Start () {

        // The music is stopped before the clip is swapped so that Play starts the gameplay track
        // from its beginning.
        Singleton<SoundManager>.Instance.BGMSource.Stop();
        AdvertisementManager.Instance.ShowBannerAd();
        Singleton<SoundManager>.Instance.BGMSource.clip = Singleton<SoundManager>.Instance.gamePlayBG;
        Singleton<SoundManager>.Instance.BGMSource.Play();

        //initialize selected character for gameplay.
        kidObject.GetComponent<UITexture>().mainTexture = kidTexture[Singleton<GameManager>.Instance.selectedKid];
        
        //sending analytics screen on level start
        GoogleAnalytics.LogScreenView("Gameplay");
	}
	
	// Update is called once per frame
	void Update () {

        // Every branch uses the same exact comparison progressBar.value == 1, so a step completes
        // only when the bar reaches exactly 1. Resetting the bar to 0 afterwards keeps the block
        // from firing again on the next frame.
        if (gameFlow == 1)
        {
            // A full bar is not enough for the tweezer step. With tweezNum at 5 and the bar at 1,
            // nothing happens until tweezNum becomes 6.
            if (progressBar.value == 1 && tweezNum == 6)
            {
                Singleton<SoundManager>.Instance.StopInGameLoop();
                Singleton<SoundManager>.Instance.RandomHappySound();
                EmitShineParticles.Instance.EmitTheParticles();
                progressBar.value = 0;
                progressBar.gameObject.SetActive(false);
                gameFlow = 2;
                tweezerOnScreen.SetActive(false);
                // Greying the colour and disabling the button, tween and collider together keep a
                // finished tool from being clicked or animated again.
                gridItems[0].GetComponent<UITexture>().color = Color.grey;
                gridItems[0].GetComponent<UIButton>().enabled = false;
                gridItems[0].GetComponent<TweenScale>().enabled = false;
                gridItems[0].GetComponent<BoxCollider>().enabled = false;

                // Enabling the next slot's collider and button is what lets ShampooButton be
                // clicked at all.
                gridItems[1].GetComponent<BoxCollider>().enabled = true;
                gridItems[1].GetComponent<UITexture>().color = Color.white;
                gridItems[1].GetComponent<UIButton>().enabled = true;
                gridItems[1].GetComponent<TweenScale>().enabled = true;
                gridGestures[1].SetActive(true);
            }
        }
        else if (gameFlow == 2)
        {
            if (progressBar.value == 1)
            {
                Singleton<SoundManager>.Instance.StopInGameLoop();
                Singleton<SoundManager>.Instance.RandomHappySound();
                EmitShineParticles.Instance.EmitTheParticles();
                progressBar.value = 0;
                progressBar.gameObject.SetActive(false);
                gameFlow = 3;
                shampooStack.SetActive(false);
                shampooOnScreen.SetActive(false);
                gridItems[1].GetComponent<UITexture>().color = Color.grey;
                gridItems[1].GetComponent<UIButton>().enabled = false;
                gridItems[1].GetComponent<TweenScale>().enabled = false;
                gridItems[1].GetComponent<BoxCollider>().enabled = false;

                gridItems[2].GetComponent<BoxCollider>().enabled = true;
                // Scrolls the tool grid forward one page before the shower slot is enabled; steps
                // 4 and 6 scroll back with PreviousPage.
                toolGrid.GetComponent<MyScrollViewVertical>().NextPage();
                gridItems[2].GetComponent<UITexture>().color = Color.white;
                gridItems[2].GetComponent<UIButton>().enabled = true;
                gridItems[2].GetComponent<TweenScale>().enabled = true;
                gridGestures[2].SetActive(true);
            }
        }
        else if (gameFlow == 3)
        {
            if (progressBar.value == 1)
            {
                Singleton<SoundManager>.Instance.StopInGameLoop();
                Singleton<SoundManager>.Instance.RandomHappySound();
                EmitShineParticles.Instance.EmitTheParticles();
                progressBar.value = 0;
                progressBar.gameObject.SetActive(false);
                gameFlow = 4;
                // The shower's second child emitter is switched off before the shower is hidden,
                // so it is not still emitting when the shower is shown again in steps 5 and 7.
                showerOnScreen.transform.GetChild(1).gameObject.GetComponent<EllipsoidParticleEmitter>().emit = false;
                showerOnScreen.SetActive(false);
                // Puts the shower back at a fixed local position, so that each later shower step
                // starts from the same spot.
                showerOnScreen.transform.localPosition = new Vector3(306f, 293f, 0f);
                gridItems[2].GetComponent<UITexture>().color = Color.grey;
                gridItems[2].GetComponent<UIButton>().enabled = false;
                gridItems[2].GetComponent<TweenScale>().enabled = false;
                gridItems[2].GetComponent<BoxCollider>().enabled = false;

                gridItems[3].GetComponent<BoxCollider>().enabled = true;
                gridItems[3].GetComponent<UITexture>().color = Color.white;
                gridItems[3].GetComponent<UIButton>().enabled = true;
                gridItems[3].GetComponent<TweenScale>().enabled = true;
                gridGestures[3].SetActive(true);
            }
        }
        else if (gameFlow == 4)
        {
            if (progressBar.value == 1)
            {
                // The grid is paged back first, then the shower slot (item 2) is re-enabled for a
                // second rinse.
                toolGrid.GetComponent<MyScrollViewVertical>().PreviousPage();
                Singleton<SoundManager>.Instance.StopInGameLoop();
                Singleton<SoundManager>.Instance.RandomHappySound();
                EmitShineParticles.Instance.EmitTheParticles();
                progressBar.value = 0;
                progressBar.gameObject.SetActive(false);
                gameFlow = 5;
                bodyWashStack.SetActive(false);
                bodyWashOnScreen.SetActive(false);
                gridItems[3].GetComponent<UITexture>().color = Color.grey;
                gridItems[3].GetComponent<UIButton>().enabled = false;
                gridItems[3].GetComponent<TweenScale>().enabled = false;
                gridItems[3].GetComponent<BoxCollider>().enabled = false;

                // The shower is reused here: item 2 goes from grey back to active, and its hint is
                // shown again.
                gridItems[2].GetComponent<BoxCollider>().enabled = true;
                gridItems[2].GetComponent<UITexture>().color = Color.white;
                gridItems[2].GetComponent<UIButton>().enabled = true;
                gridItems[2].GetComponent<TweenScale>().enabled = true;
                gridGestures[2].SetActive(true);
            }
        }
        else if (gameFlow == 5)
        {
            if (progressBar.value == 1)
            {
                Singleton<SoundManager>.Instance.StopInGameLoop();
                Singleton<SoundManager>.Instance.RandomHappySound();
                EmitShineParticles.Instance.EmitTheParticles();
                progressBar.value = 0;
                progressBar.gameObject.SetActive(false);
                gameFlow = 6;
                showerOnScreen.transform.GetChild(1).gameObject.GetComponent<EllipsoidParticleEmitter>().emit = false;
                showerOnScreen.SetActive(false);
                showerOnScreen.transform.localPosition = new Vector3(306f, 293f, 0f);
                gridItems[2].GetComponent<UITexture>().color = Color.grey;
                gridItems[2].GetComponent<UIButton>().enabled = false;
                gridItems[2].GetComponent<TweenScale>().enabled = false;
                gridItems[2].GetComponent<BoxCollider>().enabled = false;

                // Enables the soap slot, so SoapButton becomes clickable for step 6.
                gridItems[4].GetComponent<BoxCollider>().enabled = true;
                gridItems[4].GetComponent<UITexture>().color = Color.white;
                gridItems[4].GetComponent<UIButton>().enabled = true;
                gridItems[4].GetComponent<TweenScale>().enabled = true;
                gridGestures[4].SetActive(true);
            }
        }
        else if (gameFlow == 6)
        {
            if (progressBar.value == 1)
            {
                Singleton<SoundManager>.Instance.StopInGameLoop();
                Singleton<SoundManager>.Instance.RandomHappySound();
                EmitShineParticles.Instance.EmitTheParticles();
                progressBar.value = 0;
                progressBar.gameObject.SetActive(false);
                gameFlow = 7;
                soapOnScreen.SetActive(false);
                gridItems[4].GetComponent<UITexture>().color = Color.grey;
                gridItems[4].GetComponent<UIButton>().enabled = false;
                gridItems[4].GetComponent<TweenScale>().enabled = false;

                // Pages back again before the shower slot is re-enabled for the final rinse in
                // step 7.
                toolGrid.GetComponent<MyScrollViewVertical>().PreviousPage();
                gridItems[4].GetComponent<BoxCollider>().enabled = false;

                gridItems[2].GetComponent<BoxCollider>().enabled = true;
                gridItems[2].GetComponent<UITexture>().color = Color.white;
                gridItems[2].GetComponent<UIButton>().enabled = true;
                gridItems[2].GetComponent<TweenScale>().enabled = true;
                gridGestures[2].SetActive(true);
            }
        }
        else if (gameFlow == 7)
        {
            if (progressBar.value == 1)
            {
                // The last step plays the sparkle sound in place of emitting particles, and it
                // does not advance gameFlow.
                Singleton<SoundManager>.Instance.StopInGameLoop();
                Singleton<SoundManager>.Instance.RandomHappySound();
                Singleton<SoundManager>.Instance.PlaySparkleSound();
                progressBar.value = 0;
                progressBar.gameObject.SetActive(false);

                showerOnScreen.SetActive(false);

                gridItems[2].GetComponent<BoxCollider>().enabled = false;
                gridItems[2].GetComponent<UITexture>().color = Color.grey;
                gridItems[2].GetComponent<UIButton>().enabled = false;
                gridItems[2].GetComponent<TweenScale>().enabled = false;

                // Invoke looks the method up by name, so renaming TaskFinished would silently stop
                // the next button from appearing. gameFlow stays at 7, so this block runs again
                // only if the bar returns to 1.
                Invoke("TaskFinished", 2f);

            }
        }
        
	}

    /// <summary>
    /// Called 2 seconds after the final step; it shows the button that leads to dress-up and
    /// celebrates with particles and sound.
    /// </summary>
    public void TaskFinished()
    {
        nextButton.SetActive(true);
        EmitShineParticles.Instance.EmitTheParticles();
        Singleton<SoundManager>.Instance.PlayCelebrationSound();
    }
    /// <summary>
    /// Each tool handler follows the same pattern: it plays a click sound, shows its on-screen tool
    /// and the shared bar, and hides its gesture hint. None of them checks gameFlow, because Update
    /// enables only the slot for the current step.
    /// </summary>
    public void TweezerButton()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        gridGestures[0].SetActive(false);
        progressBar.gameObject.SetActive(true);
        tweezerOnScreen.SetActive(true);
        
    }
    public void ShampooButton()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        shampooOnScreen.SetActive(true);
        progressBar.gameObject.SetActive(true);
        gridGestures[1].SetActive(false);
        
    }
    public void ShowerButton()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        showerOnScreen.SetActive(true);
        progressBar.gameObject.SetActive(true);
        gridGestures[2].SetActive(false);
        
    }
    public void BodyWashButton()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        bodyWashOnScreen.SetActive(true);
        progressBar.gameObject.SetActive(true);
        gridGestures[3].SetActive(false);
        
    }
    public void SoapButton()
    {

        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        soapOnScreen.SetActive(true);
        progressBar.gameObject.SetActive(true);
        gridGestures[4].SetActive(false);
        
    }

    /// <summary>
    /// Pushes the dress-up state onto the navigation stack; this panel is not popped first.
    /// </summary>
    public void NextButton()
    {
        EmitShineParticles.Instance.EmitTheParticles();
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Dressup);
    }
}
