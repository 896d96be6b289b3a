using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows Unity Ads for the other scripts.
/// </summary>
public class UnityAdManager : MonoBehaviour
{
    public static void showUnityVideoAd()
    {
        Advertisement.Show("video");
    }
}
