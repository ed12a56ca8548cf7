using UnityEngine;
using UnityEngine.UI;
	
/// <summary>
/// Ads and sharing through the Ultimate Mobile plugin; each entry point sets up the ad manager
/// first if it has not been set up.
/// </summary>
public class MainAds : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
    {
	}
    void Start ()
    {
		if (!UM_AdManager.IsInited)
            UM_AdManager.Init ();
		
		Quangcao_Intersititial();
	}
	
    
	
    // Banner
	public static void QuangCao_Banner()
    {
		// id always starts at 0, so each call creates and shows a new banner.
		int id = 0;
		if(!UM_AdManager.IsInited)
            UM_AdManager.Init ();
		
        if (id <= 0)
        {
			id = UM_AdManager.CreateAdBanner (TextAnchor.LowerCenter);
			UM_AdManager.ShowBanner(id);
		}
	}
 
    // Interstitial ads
    public static void Quangcao_Intersititial()
    {
        // A failing set-up is ignored and the interstitial is still requested.
        try
        {
            if (!UM_AdManager.IsInited)
                UM_AdManager.Init();
        }
        catch
        {
            // khong lam gi ca
        }
        UM_AdManager.StartInterstitialAd();
    }

    // Share facebook
	public static void Function_ShareFacebook(string _link)
    {
        // The link is added straight after the text with no space between.
        UM_ShareUtility.FacebookShare("Play with me!" + _link);
	}
}
