/*
 * Keeps the first ScriptsContainer's object across scene loads, and the static flag makes every
 * later instance skip DontDestroyOnLoad.
 */
using UnityEngine;


/// <summary>
/// 脚本容器
/// </summary>
public class ScriptsContainer : MonoBehaviour 
{
    static bool setDontDestroy = false;

    void Start()
    {
        if (!setDontDestroy)
        {
            DontDestroyOnLoad(gameObject);
            setDontDestroy = true;
        }
    }
}
