using UnityEngine;

//the scene's one T, found again when the one it held was destroyed
public static class Singleton<T> where T : MonoBehaviour {

    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Object.FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
