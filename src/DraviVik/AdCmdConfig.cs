/*
 * Serializable ad settings: a position config holds integer flags and timing plus an array of key
 * entries, each of which can be checked against the AudienceNetwork or Admob network value.
 */
namespace DraviVik
{
    using System;

    [Serializable]
    public class AdPositionConfig
    {
        public int enable;
        public int style;
        public int load_type;
        public int display_interval;
        public AdKeyConfig[] ads;
    }

    [Serializable]
    public class AdKeyConfig
    {
        /// <summary>
        /// Holds an ADNetworkType value as an int; IsFaceBook and IsAdmob cast the enum to compare.
        /// </summary>
        public int ad_network;
        public string key;
        public int priority;
        public int weight;
        public int key_style;

        /// <summary>
        /// weight and key_style stay zero unless set later.
        /// </summary>
        public AdKeyConfig(int network, string key, int priority)
        {
            this.ad_network = network;
            this.key = key;
            this.priority = priority;
        }

        public bool IsFaceBook()
        {
            // Facebook's network is AudienceNetwork; any other value matches neither check.
            return this.ad_network == (int)ADNetworkType.AudienceNetwork;
        }

        public bool IsAdmob()
        {
            return this.ad_network == (int)ADNetworkType.Admob;
        }
    }
}
