// Stand-in for the analytics client library the settings dialog calls (GoogleAnalytics.AbstractHit).
// It only holds the values set; it sends nothing and opens no connection.
using System;

namespace GoogleAnalytics
{
    public abstract class AbstractHit
    {
        /// <summary>Client id sent with every hit (held only).</summary>
        public static Guid DefaultClientId { get; set; }

        /// <summary>Whether hits may be sent (held only; nothing is ever sent).</summary>
        public static bool Enabled { get; set; }
    }
}
