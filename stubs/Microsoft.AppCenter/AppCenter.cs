// Stand-in for Microsoft.AppCenter, a usage and crash reporting service: Start records the services
// it was asked to start and reports nothing anywhere.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static IReadOnlyList<Type> StartedServices { get; private set; } = new Type[0];

        public static void Start(string appSecret, params Type[] services) => StartedServices = services;
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
    }
}
