/*
 * Enumerates banner ad providers, a hide option, and top or bottom placement.
 */
using UnityEngine;
namespace Z
{
    public enum BannerAds
    {
        Admob,
        Startapp,
        Custom,
        hideBanner,


    }
    public enum BannerPosition
    {
        top,
        bottom

    }

}
