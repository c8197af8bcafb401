/*
 * A star-rating popup. Clicking a star fills that many star textures and remembers the count. On
 * Rate, the popup is popped, and 1 to 3 stars open an email draft while 4 or more open the store
 * page; both paths are logged to analytics.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel {

	public Texture emptyStar;
	public Texture fullStar;
    /// <summary>
    /// Uses the Android market scheme with the game's bundle id, so the device opens the store
    /// app's listing.
    /// </summary>
    string rateUsURL = "market://details?id=" + Constants.GAME_BUNDLE_ID;
    List<GameObject> stars;
    public GameObject starsRoot;
    /// <summary>
    /// Defaults to 1 star, so pressing Rate without touching any star takes the email path.
    /// </summary>
    int currentStars = 1;

	// Use this for initialization
	void Start () {

        stars = new List<GameObject>();

        // Stars are gathered in child order, so Enable(n) fills the first n children in hierarchy
        // order.
        foreach (Transform t in starsRoot.transform)
        {
            stars.Add(t.gameObject);
        }

        currentStars = 1;
	}

	void DisableAll()
    {
        foreach (GameObject o in stars)
        {
            o.GetComponent<UITexture>().mainTexture = emptyStar;
        }
	}

	void Enable(int count)
    {
		DisableAll();
		for (int i = 0; i < count; i++)
        {
			// count must not exceed the number of stars, or the index goes out of range.
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}

	}

	public void btnStarClicked (GameObject star) {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
		// Each star object's name must be an integer such as 1 to 5; any other name throws a
		// FormatException. With a star named 4, four stars are filled and currentStars becomes 4.
		int starNumber = int.Parse (star.name);
		 
        Enable(starNumber);
        currentStars = starNumber;
	}

	public void btnNotNow () {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
		// log the not now button clicked
        GoogleAnalytics.LogEvent("Feedback", "Not Now", "Button Clicked", 0);
        GameNavigationController.Instance.PopMenu();
	}

	public void btnRate () {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
        // The threshold is 3. For example, 3 stars send feedback by email, while 4 stars open the
        // store listing.
        if(currentStars <= 3)
        {
            // log the rating sent by email
            GoogleAnalytics.LogEvent("Feedback", "Rate", "Email", 0);
            SendEmail();
        }
        else if(currentStars >3)
        {
            // log the rating sent to the store
            GoogleAnalytics.LogEvent("Feedback", "Rate", "Store", 0);
            Application.OpenURL(rateUsURL);
        }
	}

    private void SendEmail()
    {
        string toEmail = "info@studio.example";
        string subject = MyEscapeURL("Deficiencies in " + Constants.GAME_NAME);
        string body = MyEscapeURL("Hello! Following is what I think can improve the game " + Constants.GAME_NAME + "\n\nSent From Android");

        // Open Your Email
        Application.OpenURL("mailto:" + toEmail + "?subject=" + subject + "&body=" + body);
    }

    //Uri.EscapeUriString can also be used, but this suits our needs better :D
    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
