/*
 * Awake builds the kids as BaseItems from kidNames together with each saved unlock flag. Unlock
 * clears an item's lock and saves its flag, so the next Awake keeps that kid unlocked.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {

    public string[] kidNames = { "Anna", "Ben", "Cleo", "Dan" };
    public Dictionary<string, BaseItem> kidDictionary;
    public int selectedKid;
    public bool onUnlockCharacterClicked;

    void Awake()
    {
        kidDictionary = new Dictionary<string, BaseItem>();
        for (int i = 0; i < kidNames.Length; i++)
        {
            BaseItem kid = new BaseItem();
            kid.itemName = kidNames[i];
            //kid "0" is free, the others stay locked until unlocked
            kid.isLocked = i > 0 && PlayerPrefs.GetInt(kid.itemName + "_UNLOCKED", 0) == 0;
            // The keys are index strings, so callers look a kid up as "3", not by name.
            kidDictionary.Add(i.ToString(), kid);
        }
    }

    public void Unlock(BaseItem item)
    {
        item.isLocked = false;
        PlayerPrefs.SetInt(item.itemName + "_UNLOCKED", 1);
        PlayerPrefs.Save();
    }

    public void ShowMoreApps()
    {
        Application.OpenURL("market://search?q=pub:" + Constants.PUBLISHER_NAME);
    }
}
