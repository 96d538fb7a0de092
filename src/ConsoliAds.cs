/*
 * Enumerations for ad placements, ad categories, how an ad is triggered, and ad network queue
 * order.
 */
using System;

[Serializable]
public enum AdType
{
    Menu,
    LevelScreen,
    OnPause,
    LevelFailedComplete,
    ExitGame,
    ShowBanner,
    HideBanner
}

[Serializable]
public enum AdCategory
{
    Banner,
    Interstitial
}

[Serializable]
public enum AdTriggerType
{
    Click,
    OnEnable
}

public enum AdNetworkQueueType
{
    RoundRobin = 1,
    Priority = 2
}
