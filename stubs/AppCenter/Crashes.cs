// Stand-in for the AppCenter Crashes client library, which NuGet here does not serve:
// TrackError writes the error and its properties to stderr instead of sending a crash report.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.Error.WriteLine("AppCenter error: " + exception);
            if (properties == null)
                return;
            foreach (var property in properties)
                Console.Error.WriteLine("  " + property.Key + ": " + property.Value);
        }
    }
}
