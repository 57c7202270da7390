/*
 * Shows Google Mobile Ads interstitial, banner and rewarded video ads through static fields that
 * outlive scene loads. Start runs in each scene: on the first run it subscribes the rewarded
 * handlers, then it destroys the old banner and interstitial, builds a new interstitial and
 * requests both full-screen ads. An interstitial is shown only after a cover overlay fills over
 * 0.4 s, and closing it swaps in a fresh ad object that loads again. A rewarded view flags extra
 * lives for restore_menu_skript and saves the game through _menu.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class admobdemo : MonoBehaviour
{
    public static string banner_id = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_ID";
    public static string interstitial_id = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_ID";
    public static string rewarded_id = "ca-app-pub-XXXXXXXXXXXXXXXX/REWARDED_ID";

    public static string device_id_admob = "YOUR_TEST_DEVICE_ID";

    /// <summary>
    /// When true, every request adds the simulator and device_id_admob as test devices.
    /// </summary>
    public static bool testovanie_admob = false;


    public static InterstitialAd interstitial;
    public static BannerView bannerView;
    public static RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Static, so it survives scene loads: the singleton's events are subscribed once, and
    /// nacitaj_reklamu does nothing until the first Start has run.
    /// </summary>
    public static bool handlers_nacitane;

    public static GameObject zakrytie_reklama;

    void Start()
    {

        // Must come before znic_interstitial, which hides this overlay; the Canvas_singleton
        // object and its zakrytie_reklama child must exist in every scene that has this script.
        zakrytie_reklama = GameObject.Find("Canvas_singleton").transform.Find("zakrytie_reklama").gameObject;


        if (!handlers_nacitane)
        {
            rewardBasedVideo = RewardBasedVideoAd.Instance;
        }


        if (!handlers_nacitane)
        {
            // These are instance methods of the first admobdemo to start, and they stay bound to
            // it because later scenes skip this subscription.
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            handlers_nacitane = true;
        }

        // Each scene start removes any banner and hides the interstitial overlay. A destroyed
        // interstitial can't load again, so a new one takes its place.
        znic_banner();
        znic_interstitial();
        interstitial = new InterstitialAd(interstitial_id);
        interstitial.OnAdClosed += HandleInterstitialClosed;
        nacitaj_rewarded();

        nacitaj_reklamu();
    }

    public static void nacitaj_reklamu()
    {
        // An interstitial that is already loaded is not requested again.
        if (handlers_nacitane == false) return;
        if (interstitial != null && interstitial.IsLoaded()) return;

        if (!testovanie_admob)
        {
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }
        else
        {
            AdRequest request = new AdRequest.Builder()
                .AddTestDevice("SIMULATOR")
                .AddTestDevice(device_id_admob)
                .Build();
            interstitial.LoadAd(request);
        }

    }

    /// <summary>
    /// The presence of the no_ads key turns ads off, whatever its value. The interstitial never
    /// shows in the editor or before it has loaded.
    /// </summary>
    public static void ukaz_reklamu()
    {
        if (PlayerPrefs.HasKey("no_ads")) return;

        if (interstitial != null && interstitial.IsLoaded() && !Application.isEditor)
        {
            zakrytie_reklama.SetActive(true);
            zakrytie_reklama.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;

            // The fill runs 0→1 over 0.4 s and Show is called only when it completes, so the
            // overlay covers the game before the ad appears.
            LeanTween.value(zakrytie_reklama, 0, 1, 0.4f).setOnUpdate((float val) =>
            {
                zakrytie_reklama.GetComponent<UnityEngine.UI.Image>().fillAmount = val;
            }).setOnComplete(() =>
            {
                interstitial.Show();
            });
        }
    }

    /// <summary>
    /// Honours no_ads like the interstitial and requests a smart-size banner at the bottom of the
    /// screen on a new BannerView.
    /// </summary>
    public static void ukaz_banner()
    {
        if (PlayerPrefs.HasKey("no_ads")) return;

        if (!testovanie_admob)
        {
            bannerView = new BannerView(banner_id, AdSize.SmartBanner, AdPosition.Bottom);
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
        else
        {
            bannerView = new BannerView(banner_id, AdSize.SmartBanner, AdPosition.Bottom);
            AdRequest request = new AdRequest.Builder()
                .AddTestDevice("SIMULATOR")
                .AddTestDevice(device_id_admob)
                .Build();
            bannerView.LoadAd(request);
        }
    }

    public static void znic_banner()
    {
        if (bannerView != null) bannerView.Destroy();
    }

    public static void znic_interstitial()
    {
        if (interstitial != null) interstitial.Destroy();
        // Dereferences zakrytie_reklama, so this needs Start's lookup to have run first.
        zakrytie_reklama.SetActive(false);
    }

    public static void nacitaj_rewarded()
    {
        // Skips the request when a rewarded video is already loaded.
        if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded() == true) return;

        if (!testovanie_admob)
        {
            AdRequest request = new AdRequest.Builder().Build();
            rewardBasedVideo.LoadAd(request, rewarded_id);
        }
        else
        {
            AdRequest request = new AdRequest.Builder()
                            .AddTestDevice("SIMULATOR")
                            .AddTestDevice(device_id_admob)
                            .Build();
            rewardBasedVideo.LoadAd(request, rewarded_id);
        }
    }

    /// <summary>
    /// Unlike the interstitial and the banner, this does not check no_ads; it shows only a loaded
    /// video and otherwise does nothing.
    /// </summary>
    public void ukaz_rewarded()
    {
        if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }

    //-------------------------------------------
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Asks for a new interstitial at once.
        nacitaj_reklamu();
    }

    /// <summary>
    /// Closing hides the overlay and asks for the next interstitial, on a new ad object.
    /// </summary>
    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        zakrytie_reklama.SetActive(false);
        interstitial.Destroy();
        interstitial = new InterstitialAd(interstitial_id);
        // The handler is attached again because the new object starts with no subscribers.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        nacitaj_reklamu();
    }

    //--------------------------------------------------------
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
    }

    public static void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Asks for the rewarded video again right after a failed load.
        nacitaj_rewarded();
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        // Each closed video starts the request for the next one.
        nacitaj_rewarded();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Saves the current epoch time with the game so the menu can use it when it restores
        // lives.
        restore_menu_skript.dopln_lives_po_rewarded = true;

        _menu.restore_epoch_time = _menu.current_epoch_time();
        _menu.uloz_hru();
    }
}
