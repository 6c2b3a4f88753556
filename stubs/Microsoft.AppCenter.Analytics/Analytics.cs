// Stand-in for Microsoft.AppCenter.Analytics: records each tracked event with its properties.
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            AppCenter.Record($"event \"{name}\"", properties);
        }
    }
}
