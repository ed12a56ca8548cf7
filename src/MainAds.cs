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
		
		Quangcao_Interstitial();
	}
	
    
	
    // Banner
	// The banner made by the first call; later calls keep it.
	static int id = 0;
	public static void QuangCao_Banner()
    {
		if(!UM_AdManager.IsInited)
            UM_AdManager.Init ();
		
        if (id <= 0)
        {
			id = UM_AdManager.CreateAdBanner (TextAnchor.LowerCenter);
			UM_AdManager.ShowBanner(id);
		}
	}
 
    // Interstitial ads
    public static void Quangcao_Interstitial()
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
        UM_ShareUtility.FacebookShare("Play with me! " + _link);
	}
}
