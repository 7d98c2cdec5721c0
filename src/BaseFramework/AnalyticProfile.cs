/*
 * Serializable analytics profile: an id, a target runtime platform defaulting to Android, two
 * flags defaulting to true, and its providers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BaseFramework
{
    [Serializable]
    public class AnalyticProfile
    {
        public bool isOpen = true;

        public bool isAnalyticsOpen = true;

        public string id = "New Profile";

        public RuntimePlatform platform = RuntimePlatform.Android;

        public List<AnalyticProvider> analyticProviders = new List<AnalyticProvider>();
    }
}
