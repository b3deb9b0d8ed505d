using UnityEngine;

/// <summary>
/// Base for the scene's managers: Instance is the scene's component of type T, found on first use
/// and kept while it lives.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
