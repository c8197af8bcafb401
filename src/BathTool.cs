using UnityEngine;

//on each on-screen bath tool: NGUI sends OnDragOver as the player drags the tool over the kid or a dirt item
public class BathTool : MonoBehaviour {

    public GameplayPanel gameplay;
    //the bubbles that this tool shows, none for the tweezers and the shower
    public GameObject bubbles;
    public float progressStep = 0.1f;

    void OnDragOver(GameObject touched)
    {
        Singleton<SoundManager>.Instance.PlayInGameLoop();
        if (gameObject == gameplay.tweezerOnScreen)
        {
            //pluck a dirt item not plucked yet
            if (System.Array.IndexOf(gameplay.dirtItems, touched.GetComponent<UITexture>()) >= 0 && touched.activeSelf)
            {
                touched.SetActive(false);
                gameplay.tweezNum++;
                gameplay.progressBar.value = (float)gameplay.tweezNum / gameplay.dirtItems.Length;
            }
        }
        else if (touched == gameplay.kidObject)
        {
            gameplay.progressBar.value += progressStep;
            if (gameObject == gameplay.showerOnScreen)
            {
                //water on, bubbles washed away
                transform.GetChild(1).gameObject.GetComponent<EllipsoidParticleEmitter>().emit = true;
                gameplay.shampooBubbles.SetActive(false);
                gameplay.bodyWashBubbles.SetActive(false);
                gameplay.soapBubbles.SetActive(false);
            }
            else
            {
                bubbles.SetActive(true);
                //the mud fades over the three washing steps
                foreach (UITexture mud in gameplay.mudItems)
                {
                    mud.alpha -= progressStep / 3f;
                }
            }
        }
    }
}
