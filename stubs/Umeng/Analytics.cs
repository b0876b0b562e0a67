// Stand-in for the Umeng analytics SDK: session start, remote switches (online config) and events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        /// <summary>
        /// Every event sent, oldest first: "id", "id:label", or for levels "StartLevel:level_1",
        /// "FinishLevel:level_1", "FailLevel:level_1".
        /// </summary>
        public static readonly List<string> Events = new List<string>();

        private static Dictionary<string, string> onlineConfig = new Dictionary<string, string>();
        private static bool logEnabled = true;
        private static string appKey;
        private static string channelId;

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Analytics.appKey = appKey;
            Analytics.channelId = channelId;
            Debug.Log("Umeng: started, app key " + appKey + ", channel " + channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            logEnabled = value;
        }

        /// <summary>
        /// Loads the remote switches from the file that UMENG_CONFIG names, else from
        /// online-config.json beside this library. A missing or broken file leaves no switches.
        /// </summary>
        public static void UpdateOnlineConfig()
        {
            string path = Environment.GetEnvironmentVariable("UMENG_CONFIG");
            Dictionary<string, string> config = new Dictionary<string, string>();
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(AppContext.BaseDirectory, "online-config.json");
                    string beside = Path.GetDirectoryName(typeof(Analytics).Assembly.Location);
                    if (!string.IsNullOrEmpty(beside))
                    {
                        path = Path.Combine(beside, "online-config.json");
                    }
                }
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
                {
                    foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    {
                        config[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("Umeng: no online config from " + path + ": " + e.Message);
            }
            onlineConfig = config;
            if (logEnabled)
            {
                Debug.Log("Umeng: online config, " + config.Count + " keys from " + path);
            }
        }

        /// <summary>
        /// The remote value of the key, null when the key is missing.
        /// </summary>
        public static string GetConfigParamForKey(string key)
        {
            string value;
            return onlineConfig.TryGetValue(key, out value) ? value : null;
        }

        public static void Event(string eventId)
        {
            Record(eventId);
        }

        public static void Event(string eventId, string label)
        {
            Record(eventId + ":" + label);
        }

        internal static void Record(string entry)
        {
            Events.Add(entry);
            if (logEnabled)
            {
                Debug.Log("Umeng event: " + entry + " (app key " + appKey + ", channel " + channelId + ")");
            }
        }
    }
}
