// Stand-in for the AdMob plug-in (GoogleMobileAds.Api): the types that src/Midelio/AppIDandCodes.cs
// names, empty.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdPosition
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
