using eldefen.Common.Library;
using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Library
{
  public static class Capabilities
  {
    private static bool _TimelineUICapable;
    /// <summary>
    /// A bool alone defaults to false. This second flag is what separates a cached false from a
    /// value never computed.
    /// </summary>
    private static bool _TimelineUICapableSet;
    private static object _SyncObject;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static Capabilities()
    {
      _SyncObject = new object();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool TimelineUICapable(SettingsManager settingsManager)
    {
      // Read once from the application setting the report timeline controller reads
      // (DisplayReportTimelineUI), then kept for the life of the process.
      lock (_SyncObject)
      {
        if (!_TimelineUICapableSet)
        {
          _TimelineUICapable = settingsManager.GetBool("DisplayReportTimelineUI");
          _TimelineUICapableSet = true;
        }
        return _TimelineUICapable;
      }
    }
  }
}
