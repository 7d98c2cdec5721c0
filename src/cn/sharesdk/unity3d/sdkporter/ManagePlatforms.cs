/*
 * An empty MonoBehaviour in the ShareSDK porter namespace; its Start does nothing.
 */
using UnityEngine;
using cn.sharesdk.unity3d.sdkporter;

namespace cn.sharesdk.unity3d.sdkporter
{
    public class ManagePlatforms : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

    }
}
