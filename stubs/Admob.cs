// Stand-in for the AdMob plugin: no ad network. It keeps which banner shows where and whether an
// interstitial is loaded; showing one uses it up and closes it at once, as a player closing it would.
using System;
using System.Collections.Generic;

namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { TOP_CENTER, TOP_RIGHT, BOTTOM_CENTER }

    public static class AdmobEvent
    {
        public const string onAdClosed = "onAdClosed";
    }

    public class Admob
    {
        internal static Admob instance;
        bool interstitialReady;
        public string bannerId, interstitialId;
        public readonly SortedDictionary<string, AdPosition> banners = new SortedDictionary<string, AdPosition>();
        public event AdmobEventHandler interstitialEventHandler;

        public static Admob Instance()
        {
            return instance ?? (instance = new Admob());
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
            this.bannerId = bannerId;
            this.interstitialId = interstitialId;
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            banners[instanceName] = position;
        }

        public void removeBanner(string instanceName)
        {
            banners.Remove(instanceName);
        }

        public void loadInterstitial()
        {
            interstitialReady = true;
        }

        public bool isInterstitialReady()
        {
            return interstitialReady;
        }

        public void showInterstitial()
        {
            interstitialReady = false;
            Console.WriteLine("interstitial ad shown");
            interstitialEventHandler?.Invoke(AdmobEvent.onAdClosed, "");
        }
    }
}
