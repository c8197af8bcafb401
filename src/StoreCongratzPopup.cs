/*
 * A popup that starts its alpha tween 5 seconds after it appears, then pops itself off the
 * navigation stack 1 second later.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel {

	// Use this for initialization
	void Start () {
        
        Invoke("HidePopup", 5f);
	
	}

    void HidePopup()
    {

        this.gameObject.GetComponent<TweenAlpha>().PlayForward();
        Invoke("PopPanel",1f);
    }
    void PopPanel()
    {
        GameNavigationController.Instance.PopMenu();
    }
}
