// Stand-in for the ConsoliAds ad SDK: shows no ads. Each banner or interstitial request is written
// and kept in requests; the store addresses are the ones the scene sets on it.
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();
    public readonly List<string> requests = new List<string>();
    public string moreFunURL;
    public string rateUsURL;

    public void ShowBanner(int sceneIndex) { Request("banner " + sceneIndex); }
    public void ShowInterstitial(int sceneIndex) { Request("interstitial " + sceneIndex); }
    public string MoreFunURL() { return moreFunURL; }
    public string RateUsURL() { return rateUsURL; }

    void Request(string ad)
    {
        requests.Add(ad);
        Debug.Log("ConsoliAds " + ad);
    }
}
