/*
 * Gives lazy global access to one component of type T: it uses the existing one in the scene, or
 * else creates a persistent GameObject named "_" plus the type name.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject g = new GameObject();
                    instance = g.AddComponent<T>();
                    g.name = "_" + typeof(T).ToString();
                    DontDestroyOnLoad(g);
                }
            }

            return instance;
        }
    }

    void OnApplicationQuit()
    {
        // Clearing the cached reference at quit keeps a destroyed object from being returned.
        instance = null;
    }
}
