using UnityEngine;
using System.Collections.Generic;

public class GameNavigationController : MonoBehaviour {

    public enum GameState { MainMenu, SelectionScene, GamePlay, Dressup, RateUs, PrivacyPolicy, dailyBonusPopup, Store, WatchVideoPopUp, TryLaterVideoPopup, StoreCongratzPopup }

    public static GameNavigationController Instance;

    //a prefab for each state, in the order of GameState
    public GameObject[] panelPrefabs;
    public Stack<GameObject> openPanels = new Stack<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PushPanel(GameState.MainMenu);
    }

    //shows the state's panel above the panels already open
    public void PushPanel(GameState state)
    {
        GameObject panel = Instantiate(panelPrefabs[(int)state]);
        panel.SetActive(true);
        openPanels.Push(panel);
    }

    public void PopMenu()
    {
        Destroy(openPanels.Pop());
    }
}
