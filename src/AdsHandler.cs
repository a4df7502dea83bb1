using UnityEngine;

using GoogleMobileAds ;
using GoogleMobileAds.Api ;


public class AdsHandler
{
    private static AdsHandler instance = null;

    public bool FirstTimeFlag;

    //this variables are used to get ad unit id coming from Ads controller Script.

    public string lcHeyzapAndAdmobScene, lcCbAndLBIntstlScene, lcLeadboltAlertScene;
    public string lcIPAdmobBanner, lcIPAdmobIntstl, lcIPCbAppId, lcIPCbSigId, lcIPLbAlert, lcIPLbIntstl, lcIPFlurry;
    public string lcGPAdmobBanner, lcGPAdmobIntstl, lcGPCbAppId, lcGPCbAppSig, lcGPLbAlert, lcGPLbIntstl, lcGPFlurry;
    public string lcHeyzapPubId;
    public GoogleAnalyticsV3 lcGoogleAnalytics;

    // this variables are used for manage FirstScene ads shuffle and flag
	public bool FirstSceneAdsShuffle =false, FirstSceneAdsFlag=false;
	
	// this variables are used for manage LastScene ads shuffle and flag
	public bool LastSceneAdsShuffle=false , LastSceneAdsFlag=false;
    private BannerView banner;
    public InterstitialAd interstitial;

    // this variables is use to receive reference of Android jar class.
    public AndroidJavaClass adTest;
    public AndroidJavaObject _adTestObj;
    public AndroidJavaObject obj;


    private AdsHandler()
    {
     
    }

    public static AdsHandler Instance
    {
        get
        {
            if (instance == null)
                instance = new AdsHandler();
            return instance;
        }
    }
	
    void Start()
    {


    }

    void Update()
    {

    }
    //-------------Admobs & Chartboost & Heyzap & Flurry & Leadbolt Ads Intgration Code----------------

    public void InitializeAds()
    {

		if(!PlayerPrefsX.GetBool("sms_unlock_remove_ads"))
        {
			    InitialzieHeyzap();
          		InitializeChartboost();
          		InitializeAdmobInterstitial();
          		InitializeFlurry();
        		loadAndroidNative();
		}
    }
    private void InitialzieHeyzap()
    {
        HeyzapAds.start(lcHeyzapPubId, HeyzapAds.FLAG_NO_OPTIONS);
    }
	public void ShowHeyzApp()
    {
        HZInterstitialAd.show("default");
    }
    private void InitializeChartboost()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
    }
    public void ShowChartboost()
    {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
    }
    public void InitializeAdmobBanner()

    {
        if(banner != null)
            banner.Destroy() ;
        //Create banner for Admob ads

        banner= new BannerView(lcGPAdmobBanner, AdSize.Banner,AdPosition.Top) ;

        //request for ads
        banner.LoadAd(createAdRequest()) ;

        //show for banner
        this.banner.Show() ;
    }

	 public void hideAdMob()
    {
        banner.Hide() ;
    }

    public void InitializeAdmobInterstitial()
    {
        if(interstitial != null)
            interstitial.Destroy() ;
        interstitial = new InterstitialAd(lcGPAdmobIntstl) ;
		
        interstitial.LoadAd(createAdRequest());
    }
	public void ShowAdmobInterstitial()
    {
        interstitial.Show();
    }
	
	private AdRequest createAdRequest()
    {
		return new AdRequest.Builder().Build();
    }


    private void InitializeFlurry()
    {
        FlurryAgent.Instance.onStartSession(lcGPFlurry);
    }
    //this fun is used to display leadbolt alert on the given scene
    public void ShowLeadboltAlert()
    {
        if(obj != null)
            obj.Call("showAlert", lcGPLbAlert);
    }
    //this fun is used to display leadbolt interestial on the given scene
    public void ShowLeadboltInterstitial()
    {
        loadAndroidNative();
        obj.Call("showLeadBoltInterstitial", lcGPLbIntstl);
    }
    //-------------Jar File Native Code-------------------
	public void loadAndroidNative(){
        Debug.Log("LOAD ECLIPSE JAR FILE");

        adTest = new AndroidJavaClass("com.zalvozo.androidlib.AdsClass");
        _adTestObj = adTest.CallStatic<AndroidJavaObject>("instance");
        obj = adTest.GetStatic<AndroidJavaObject>("_instance");
    }
	
	//---GoogleAnalytics---- start
	
	public void StartGoogleAnalyticSession()
    {
        lcGoogleAnalytics.StartSession();
    }
    public void EndGoogleAnalyticSession()
    {
        this.lcGoogleAnalytics.Dispose();
    }
    //This function is used for to calculate number of install for any perticular screen (e.g AdsHandler.Instance.LogScreenFunc("MainMenu");)
    public void LogScreenGoogleAnalytic(string screenName)
    {
        lcGoogleAnalytics.LogScreen(screenName);
        lcGoogleAnalytics.SetOnTracker(Fields.SCREEN_NAME, screenName);
    }

    //This function is used for to calculate number of install for any perticular Events (e.g AdsHandler.Instance.LogEventFunc("RaceButtonTap");)
    public void LogEventGoogleAnalytic(string eventName)
    {
        lcGoogleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("ButtonTap").SetEventAction(eventName));
    }
	
	//---GoogleAnalytics---- end

    /// <summary>
    /// ------------Optional area to open the developer pages in the store-------------------
    /// </summary>
    public void LoadPlumMoreFun()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
    }
    public void LoadZalvozoMoreFun()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

}
