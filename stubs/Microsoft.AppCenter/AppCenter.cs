// Stand-in for the Microsoft.AppCenter reporting service: no service is reached; each start and
// event is recorded as one line on standard error.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Started { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            Started = true;
            Record($"started with {string.Join(", ", services.Select(s => s.Name))}");
        }

        /// <summary>
        /// Writes one record line, as the service would receive it.
        /// </summary>
        public static void Record(string text, IDictionary<string, string> properties = null)
        {
            var props = properties == null ? "" : " {" + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}")) + "}";
            Console.Error.WriteLine($"[appcenter] {text}{props}");
        }
    }
}
