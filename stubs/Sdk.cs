// Stand-in for Unity Ads and the studio's ads and rating SDK: each call only logs what was asked.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId) => Debug.Log("ads: initialize " + gameId);
    }
}

namespace SDK.Api
{
    public class InterstitialAdControl
    {
        public InterstitialAdControl() => Debug.Log("ads: interstitial");
    }

    public class BannerAdControl
    {
        public void showBanner(int position) => Debug.Log("ads: banner at " + position);
    }
}

public class ConstantSdk
{
    public static ConstantSdk sdkControl = new();

    public void RateGame() => Debug.Log("rate: game");
}
