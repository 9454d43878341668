// Stand-ins for the outside packages the game's scripts name, called members only: the car and
// helicopter controller assets, a device's share sheet, the standard image effect base, and the
// mobile ad service's bare types (nothing loads an ad).
using System;
using UnityEngine;

/// <summary>Car controller asset: the top speed, and drive or reverse.</summary>
public class RCCCarControllerV2 : MonoBehaviour
{
    public float maxspeed = 100f;
    public bool reverse;

    public void DorR() { reverse = !reverse; }
}

/// <summary>Helicopter controller asset: only the flag the landing circle sets.</summary>
public class HelicopterController : MonoBehaviour
{
    public bool ifnotinCircle;
}

/// <summary>A device's share sheet: it prints what would be shared.</summary>
public static class SocialNetworks
{
    public static void ShareURL(string title, string url) { Console.WriteLine("SocialNetworks.ShareURL: " + title + " | " + url); }
}

namespace UnityStandardAssets.ImageEffects
{
    public class ImageEffectBase : MonoBehaviour
    {
        Material effectMaterial;
        protected Material material { get { return effectMaterial ?? (effectMaterial = new Material { name = GetType().Name + " material" }); } }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
