// Stand-in for the Unity Ads service: it shows no ad, it prints which placement would be shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) { Console.WriteLine("Advertisement: showing " + placementId); }
    }
}
