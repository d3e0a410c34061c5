using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Banner ad that persists across scenes and is hidden while a round runs, using the
/// "gameisrunning" flag as the only signal.
/// </summary>
public class AdsScript : MonoBehaviour
{
    private BannerView bannerView;
    private static AdsScript instance;
    
    void Start()
    {
        // The kept object already shows the banner, so the copy that comes with a later menu load
        // goes before its first Update.
        if (instance != null)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
            return;
        }
        instance = this;
        string adUnitId ="YOUR_AD_UNIT_ID";
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().Build();

        this.bannerView.LoadAd(request);

        // Keeps the banner alive across scene loads so it is not requested again per menu.
        DontDestroyOnLoad(this);
    }

    void Update()
    {
        // Values other than 0 or 1 leave the banner in its current state.
        if (PlayerPrefs.GetInt("gameisrunning") == 1)
        {
            bannerView.Hide();
        }
        if (PlayerPrefs.GetInt("gameisrunning") == 0)
        {
            bannerView.Show();
        }
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.Save();
        this.bannerView.Destroy();
    }
    
}
