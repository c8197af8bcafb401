// The engine's part: builds the scene that Unity would load, runs the frame loop, then sends each typed command to
// the scene, as an NGUI button does with its target, runs a frame and prints the open panels, top last.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using GameState = GameNavigationController.GameState;

public static class Program
{
    /// <summary>
    /// Main runs one second of the frame loop before reading any command, so the main menu pushed
    /// by GameNavigationController.Start is normally open before the first command arrives.
    /// </summary>
    public static void Main()
    {
        BuildScene();
        Engine.Run(1f);
        // Commands are read until ReadLine returns null at the end of input.
        for (string line; (line = Console.ReadLine()) != null; ) Command(line);
    }

    // "<object> <method> [<argument object>]" or "wait <seconds>"
    public static void Command(string line)
    {
        // RemoveEmptyEntries makes repeated spaces harmless, and a blank line returns here without
        // running a frame or printing panels.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] != "wait")
        {
            // The argument is looked up only when a third word exists, and any words after it are
            // ignored.
            GameObject target = GameObject.Find(words[0]), argument = words.Length > 2 ? GameObject.Find(words[2]) : null;
            // Since && binds tighter than ||, an error is printed when the target is missing or
            // when a named argument is missing; the target's name is reported first. With two
            // words the method gets a null argument.
            if (target == null || words.Length > 2 && argument == null)
                Console.WriteLine("no active object " + (target == null ? words[0] : words[2]));
            else
                target.SendMessage(words[1], argument);
        }
        // A frame runs after every non-blank command, even a failed one. "wait 0.5" parses with
        // the invariant culture, so the dot works in any locale; other commands run one frame of
        // Time.deltaTime.
        Engine.Run(words[0] == "wait" ? float.Parse(words[1], CultureInfo.InvariantCulture) : Time.deltaTime);
        // A Stack enumerates from the top, so Reverse lists the bottom first. After MainMenu then
        // Store are pushed, the line shows the main menu's name before the store's.
        Console.WriteLine("panels: " + string.Join(" ", GameNavigationController.Instance.openPanels.Reverse().Select(p => p.name)));
    }

    /// <summary>
    /// A null parent leaves the object at the root, and inactive objects serve as the hidden panel
    /// templates.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call creates a new active child object holding one component T.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component, new() { return Make(name, parent).AddComponent<T>(); }

    /// <summary>
    /// Assets carry only a name, which is enough to tell clips and textures apart in the output.
    /// </summary>
    static T Asset<T>(string name) where T : UnityEngine.Object, new() { return new T { name = name }; }

    public static void BuildScene()
    {
        // All managers share one root object, so each Singleton<T> lookup and each static Instance
        // resolves to a component here.
        GameObject managers = Make("Managers", null);
        GameManager game = managers.AddComponent<GameManager>();
        SoundManager sound = managers.AddComponent<SoundManager>();
        // There are three separate sources, so stopping the tool loop never cuts a click or
        // another one-shot on SFXSource.
        sound.BGMSource = managers.AddComponent<AudioSource>();
        sound.SFXSource = managers.AddComponent<AudioSource>();
        sound.inGameLoopSource = managers.AddComponent<AudioSource>();
        sound.inGameLoopSource.clip = Asset<AudioClip>("scrubbing loop");
        sound.menuBG = Asset<AudioClip>("menu music");
        sound.gamePlayBG = Asset<AudioClip>("bath music");
        sound.buttonClick = Asset<AudioClip>("click");
        sound.sparkle = Asset<AudioClip>("sparkle");
        sound.celebration = Asset<AudioClip>("celebration");
        sound.happySounds = new[] { Asset<AudioClip>("giggle"), Asset<AudioClip>("yay"), Asset<AudioClip>("hooray") };
        managers.AddComponent<InAppPurchases>();
        managers.AddComponent<AdvertisementManager>();
        // The shine emitter lives on its own child named "Shine".
        managers.AddComponent<EmitShineParticles>().emitter = Add<EllipsoidParticleEmitter>("Shine", managers);
        GameNavigationController navigation = managers.AddComponent<GameNavigationController>();
        // There is one slot per GameState value, indexed by (int)state; every state gets a prefab
        // further down.
        navigation.panelPrefabs = new GameObject[Enum.GetValues<GameState>().Length];
        // Four textures match the four kid names, index for index.
        Texture[] kidTextures = Enumerable.Range(0, 4).Select(i => Asset<Texture>("kid " + i)).ToArray();

        // Each template is an inactive root named after its state, stored in that state's slot
        // before T is added, so PushPanel can copy it by state.
        T Prefab<T>(GameState state) where T : BasePanel, new()
        {
            return (navigation.panelPrefabs[(int)state] = Make(state.ToString(), null, false)).AddComponent<T>();
        }

        MainMenuPanel menu = Prefab<MainMenuPanel>(GameState.MainMenu);
        menu.soundOn = Make("SoundOn", menu.gameObject);
        menu.soundOff = Make("SoundOff", menu.gameObject);
        SurprizeBox box = Add<SurprizeBox>("SurprizeBox", menu.gameObject);
        box.gameObject.AddComponent<TweenScale>();
        // This reads the dictionary that GameManager.Awake builds, so it depends on that Awake
        // having run when the component was added to the active Managers object. Key "3" is the
        // last kid.
        box.categoriesText = new[] { game.kidDictionary["3"].itemName };
        box.categoriesTextures = new[] { kidTextures[3] };

        SelectionScreenPanel selection = Prefab<SelectionScreenPanel>(GameState.SelectionScene);
        // Each kid is a child named "0" to "3" with a Lock child and an inactive Highlight child.
        selection.kids = kidTextures.Select((texture, i) =>
        {
            UITexture kid = Add<UITexture>(i.ToString(), selection.gameObject);
            kid.mainTexture = texture;
            kid.gameObject.AddComponent<TweenScale>();
            Make("Lock", kid.gameObject);
            Make("Highlight", kid.gameObject, false);
            return kid.gameObject;
        }).ToArray();
        selection.selectionObjectsItems = selection.kids;

        GameplayPanel play = Prefab<GameplayPanel>(GameState.GamePlay);
        GameObject bath = play.gameObject;
        play.kidObject = Add<UITexture>("Kid", bath).gameObject;
        play.kidTexture = kidTextures;
        // There are six dirt items, so each pluck with the tweezers raises the bar by 1/6.
        play.dirtItems = Enumerable.Range(0, 6).Select(i => Add<UITexture>("Dirt" + i, bath)).ToArray();
        play.mudItems = Enumerable.Range(0, 3).Select(i => Add<UITexture>("Mud" + i, bath)).ToArray();
        // All bubbles start hidden, and a washing tool's drag turns its own set on.
        play.shampooBubbles = Make("ShampooBubbles", bath, false);
        play.bodyWashBubbles = Make("BodyWashBubbles", bath, false);
        play.soapBubbles = Make("SoapBubbles", bath, false);

        // Each tool points back at the panel and at its bubbles, and starts hidden. The tweezers
        // and shower get null bubbles, and their branches in BathTool never read that field.
        GameObject Tool(string name, GameObject bubbles)
        {
            BathTool tool = Add<BathTool>(name, bath);
            tool.gameplay = play;
            tool.bubbles = bubbles;
            tool.gameObject.SetActive(false);
            return tool.gameObject;
        }
        play.tweezerOnScreen = Tool("Tweezers", null);
        play.shampooOnScreen = Tool("Shampoo", play.shampooBubbles);
        play.showerOnScreen = Tool("Shower", null);
        // The order matters: BathTool takes the shower's emitter from GetChild(1), so ShowerHead
        // must be child 0 and Water child 1.
        Make("ShowerHead", play.showerOnScreen);
        Add<EllipsoidParticleEmitter>("Water", play.showerOnScreen);
        play.bodyWashOnScreen = Tool("BodyWash", play.bodyWashBubbles);
        play.soapOnScreen = Tool("Soap", play.soapBubbles);
        play.toolGrid = Add<MyScrollViewVertical>("ToolGrid", bath).gameObject;
        play.gridItems = Enumerable.Range(0, 5).Select(i => Add<UITexture>("GridItem" + i, play.toolGrid).gameObject).ToArray();
        foreach (GameObject item in play.gridItems)
        {
            item.AddComponent<UIButton>();
            item.AddComponent<TweenScale>();
            item.AddComponent<BoxCollider>();
        }
        // Only the first of the five gesture hints starts active.
        play.gridGestures = Enumerable.Range(0, 5).Select(i => Make("Gesture" + i, bath, i == 0)).ToArray();
        play.progressBar = Add<UIProgressBar>("ProgressBar", bath);
        play.progressBar.gameObject.SetActive(false);
        play.shampooStack = Make("ShampooStack", bath);
        play.bodyWashStack = Make("BodyWashStack", bath);
        play.nextButton = Make("Next", bath, false);

        RateScript rate = Prefab<RateScript>(GameState.RateUs);
        rate.emptyStar = Asset<Texture>("empty star");
        rate.fullStar = Asset<Texture>("full star");
        rate.starsRoot = Make("Stars", rate.gameObject);
        // The five stars are named "1" to "5".
        for (int i = 1; i <= 5; i++) Add<UITexture>(i.ToString(), rate.starsRoot);

        StorePanel store = Prefab<StorePanel>(GameState.Store);
        // Skipping kid 0, which is never locked, leaves three store items, matched by the three
        // watch-video buttons.
        store.itemsTextures = kidTextures.Skip(1).ToArray();
        store.watchVideoButtons = Enumerable.Range(1, 3).Select(i => Add<UITexture>("WatchVideo" + i, store.gameObject)).ToArray();
        foreach (UITexture button in store.watchVideoButtons) button.gameObject.AddComponent<UIButton>();
        store.buyButton = Add<UIButton>("Buy", store.gameObject);
        store.buyButton.gameObject.AddComponent<UITexture>();
        store.watchButtonGreyed = Asset<Texture>("watch button greyed");
        store.buyButtonGreyed = Asset<Texture>("buy button greyed");

        // These panels need no wired fields; Dressup and the daily bonus are plain BasePanels.
        Prefab<PrivacyPolicyPanel>(GameState.PrivacyPolicy);
        Prefab<BasePanel>(GameState.Dressup);
        Prefab<BasePanel>(GameState.dailyBonusPopup);
        WatchVideoPopup offer = Prefab<WatchVideoPopup>(GameState.WatchVideoPopUp);
        offer.itemText = Add<UILabel>("ItemName", offer.gameObject);
        offer.itemTexture = Add<UITexture>("ItemPicture", offer.gameObject);
        Prefab<TryLaterVideoPopup>(GameState.TryLaterVideoPopup);
        // The congratulation popup also gets a TweenAlpha component.
        Prefab<StoreCongratzPopup>(GameState.StoreCongratzPopup).gameObject.AddComponent<TweenAlpha>();
    }
}
