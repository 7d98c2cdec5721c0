// Stands in for the background work of the SDKs (an ad loading over the network, an ad playing on
// screen, a store answering): the SDK stand-ins hand it to this hidden runner, which does it later
// in game time, with a coroutine on a GameObject of its own that it creates on first use and keeps
// across scene loads. No threads and no real clock, so a run with the same frames repeats. When the
// engine has ended the game (the runner's object is gone), the next use starts a new session, and
// the stand-ins start afresh, as the SDKs do when the app process starts again.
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
        static int session;

        /// <summary>
        /// The running game session; a stand-in whose state belongs to an older one starts afresh.
        /// </summary>
        public static int Session
        {
            get
            {
                EnsureRunner();
                return session;
            }
        }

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
            session++;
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
