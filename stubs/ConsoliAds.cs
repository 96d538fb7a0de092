// Stand-in for the ConsoliAds ad service: keeps and prints each ad request and shows no ad.
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; internal set; } = new ConsoliAds();

    public readonly List<int> Requested = new List<int>();

    public void ShowAd(int index)
    {
        Requested.Add(index);
        Debug.Log("ConsoliAds: ad " + index + " requested");
    }
}
