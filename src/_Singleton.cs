/*
 * Gives a MonoBehaviour type T a lazy global Instance: it reuses a component already in the scene,
 * otherwise it creates a GameObject named after T and adds one.
 */
using UnityEngine;

public class _Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _Instance;
    public static T Instance
    {
        get
        {
            // Unity reports destroyed components as null here, so the lookup runs again after the
            // instance is destroyed.
            if(_Instance == null)
            {
                _Instance = FindObjectOfType(typeof(T)) as T;

                if(_Instance == null)
                {
                    var go = new GameObject (typeof(T).ToString());
                    _Instance = go.AddComponent<T> ();
                    Debug.Log("自动创建新物体:" + Instance.GetType().ToString());
                }
            }

            return _Instance;
        }
    }
}
