// Stands in for the background work of the SDKs (an ad loading over the network, an ad playing on
// screen, a store answering): the SDK stand-ins hand it to this hidden runner, which does it later
// in game time, with a coroutine on a GameObject of its own that it creates on first use and keeps
// across scene loads. No threads and no real clock, so a run with the same frames repeats.
using System;
using System.Collections;
using UnityEngine;

namespace SdkStandIns
{
    internal sealed class SdkRunner : MonoBehaviour
    {
        /// <summary>An ad loading, a store initialising.</summary>
        public const float LoadDelay = 1f;

        /// <summary>A blank ad playing from start to end.</summary>
        public const float AdLength = 1f;

        /// <summary>A store's answer to a purchase, a share going out.</summary>
        public const float ReplyDelay = 0.5f;

        static SdkRunner runner;

        /// <summary>Runs action after the given game seconds (0: on the next frame).</summary>
        public static void After(float seconds, Action action)
        {
            EnsureRunner();
            runner.StartCoroutine(Run(seconds, action));
        }

        static void EnsureRunner()
        {
            if (runner != null)
                return;
            var go = new GameObject("SdkStandInRunner");
            DontDestroyOnLoad(go);
            runner = go.AddComponent<SdkRunner>();
        }

        static IEnumerator Run(float seconds, Action action)
        {
            if (seconds > 0f)
                yield return new WaitForSeconds(seconds);
            else
                yield return null;
            action();
        }
    }
}
