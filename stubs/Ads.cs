// Stands in for the ad SDK and the store links (AGameUtils): no ads or pages are shown here; each
// call prints what it would do.
using UnityEngine;

public class AdsMainManagerController
{
    public enum AdType { GP, EXIT, SELECTION }

    public static AdsMainManagerController instance = new AdsMainManagerController();

    public void Load_Banner_Ad() { Debug.Log("[Ads] banner loaded"); }
}

public class AdLoadWarning
{
    public static AdLoadWarning Instance = new AdLoadWarning();

    public void CallAdWarning(AdsMainManagerController.AdType type) { Debug.Log("[Ads] interstitial " + type); }
}

public class AdCallingHelper
{
    public static AdCallingHelper AdCallingHelper_ins = new AdCallingHelper();

    public void HideBigBanner() { Debug.Log("[Ads] big banner hidden"); }
}

public class AdsManagerMainMenu
{
    public static AdsManagerMainMenu instance = new AdsManagerMainMenu();

    public void request_smart_banner() { Debug.Log("[Ads] smart banner requested"); }
}

public static class AGameUtils
{
    public static void moreAppsLink() { Debug.Log("[Store] opens the more apps page"); }

    public static void rateUsLink() { Debug.Log("[Store] opens the rate us page"); }
}
