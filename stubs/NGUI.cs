// Stand-in for NGUI, the UI kit for Unity: only the widgets, tweens and broadcast that the game calls.
// Nothing is drawn, so the tweens have nothing to animate.
using System;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth;
    public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIProgressBar : MonoBehaviour
{
    float current;
    // kept within 0..1, so that steps added up reach exactly 1
    public float value { get { return current; } set { current = Math.Clamp(value, 0f, 1f); } }
}

public class UITweener : MonoBehaviour
{
    public void PlayForward() { }
    public void PlayReverse() { }
}

public class TweenScale : UITweener { }

public class TweenAlpha : UITweener { }

public static class NGUITools
{
    // SendMessage to every active object
    public static void Broadcast(string funcName)
    {
        foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy).ToArray()) go.SendMessage(funcName);
    }
}
