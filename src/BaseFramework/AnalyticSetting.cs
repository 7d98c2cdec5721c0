/*
 * Asset holding the analytics profiles, a selected profile id and tab index, plus Countly server
 * and app key values that start empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BaseFramework
{
    [CreateAssetMenu(fileName = "AnalyticSetting", menuName = "Analytic/Analytic Setting", order = 2)]
    public class AnalyticSetting : ScriptableObject
    {
        public int TabIndex;

        public string profileId;

        public List<AnalyticProfile> analyticProfiles = new List<AnalyticProfile>();

        public string countlyServer = string.Empty;

        public string countlyAppKey = string.Empty;
    }
}
