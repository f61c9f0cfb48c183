// EventsCache: the queue of engine events raised while another engine event was being handled
// (see the InEvent guard in ReportEngine.GuardedEvents.cs), kept with the engine's in-event flag.
using System.Collections.Generic;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// Records, in order, each event call that arrived while an engine event was being handled.
    /// </summary>
    public class EventsCache : Queue<KeyValuePair<string, object[]>>
    {
        /// <summary>Records one call under its key with the arguments it was raised with.</summary>
        public void Enqueue(string a_strKey, params object[] a_Arguments)
        {
            base.Enqueue(new KeyValuePair<string, object[]>(a_strKey, a_Arguments));
        }
    }

    public partial class ReportEngine
    {
        private readonly EventsCache m_EventsCache = new EventsCache();

        /// <summary>
        /// Event calls recorded while InEvent was set.
        /// </summary>
        public EventsCache EventsCache
        {
            get { return m_EventsCache; }
        }

        /// <summary>
        /// Set while an engine event handler runs.
        /// </summary>
        public bool InEvent { get; set; }
    }
}
