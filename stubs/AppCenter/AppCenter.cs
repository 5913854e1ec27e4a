// Stand-in for Visual Studio App Center (Microsoft.AppCenter): Start records the services it is given;
// nothing is sent anywhere.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static Type[] Services { get; private set; } = new Type[0];

        public static void Start(string appSecret, params Type[] services) => Services = services;
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics { }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes { }
}
