/*
 * Lists interstitial ad sources by value, ending with a member named nil.
 */
using UnityEngine;
using UnityEngine.Advertisements;

namespace Z
{
    public enum InterstitialAds
    {
        Custom,
        Unity,
        Admob,
        Startapp,
        AdColony,
        nil

    }
}
