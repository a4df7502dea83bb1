using UnityEngine;
/// <summary>
/// Copies the inspector values into AdsHandler.Instance on every Start, initializes the ad networks
/// once per run, then picks which interstitial to show from the loaded scene's name.
/// </summary>
public class AdsController : MonoBehaviour {
	/*
	 Attach this script to AdsController game object. using inspctor view you can specify the 
	 parameters to the coressponding field.
	 */
	public GoogleAnalyticsV3 GoogleAnalytics;
	
	//scene name should be mention in below (e.g.:MainScene)
	public string HeyzapAndAdmobScene=string.Empty;
	
	//scene name should be mention in below (e.g.:MainScene)
	public string CbAndLBIntstlScene=string.Empty;
	
	//scene name should be mention in below (e.g.:MainScene)
	public string LeadboltAlertScene=string.Empty;
	
	//your ios device ads id here ,if you have
	
	public string IPAdmobBanner="YOUR_IOS_ADMOB_BANNER_ID";
	public string IPAdmobIntstl="YOUR_IOS_ADMOB_INTERSTITIAL_ID";
	public string IPCbAppId="YOUR_IOS_CHARTBOOST_APP_ID";
	public string IPCbSigId="YOUR_IOS_CHARTBOOST_APP_SIGNATURE";
	public string IPLbAlert="YOUR_IOS_LEADBOLT_ALERT_ID";
	public string IPLbIntstl="YOUR_IOS_LEADBOLT_INTERSTITIAL_ID";
	public string IPFlurry="YOUR_IOS_FLURRY_API_KEY";
	
	//your android device ads id here ,if you have
	public string GPAdmobBanner="YOUR_ANDROID_ADMOB_BANNER_ID";
	public string GPAdmobIntstl="YOUR_ANDROID_ADMOB_INTERSTITIAL_ID";
	public string GPCbAppId="YOUR_ANDROID_CHARTBOOST_APP_ID";
	public string GPCbAppSig="YOUR_ANDROID_CHARTBOOST_APP_SIGNATURE";
	public string GPLbAlert="YOUR_ANDROID_LEADBOLT_ALERT_ID";
	public string GPLbIntstl="YOUR_ANDROID_LEADBOLT_INTERSTITIAL_ID";
	public string GPFlurry="YOUR_ANDROID_FLURRY_API_KEY";
	public string HeyzapPubId="YOUR_HEYZAP_PUBLISHER_ID";
	
	void Start () {
	
		// Empty scene names only log an error. Start still goes on and copies them.
		if(CbAndLBIntstlScene==string.Empty || HeyzapAndAdmobScene==string.Empty|| LeadboltAlertScene==string.Empty)
		{Debug.LogError("Please add scene names in ads object inspecter view ******");}
		
		AdsHandler.Instance.lcHeyzapAndAdmobScene=HeyzapAndAdmobScene;
		AdsHandler.Instance.lcCbAndLBIntstlScene=CbAndLBIntstlScene;
		AdsHandler.Instance.lcLeadboltAlertScene=LeadboltAlertScene;
		
		AdsHandler.Instance.lcIPAdmobBanner=IPAdmobBanner;
		AdsHandler.Instance.lcIPAdmobIntstl=IPAdmobIntstl;
		AdsHandler.Instance.lcIPCbAppId=IPCbAppId;
		AdsHandler.Instance.lcIPCbSigId=IPCbSigId;
		AdsHandler.Instance.lcIPLbAlert=IPLbAlert;
		AdsHandler.Instance.lcIPLbIntstl=IPLbIntstl;
		AdsHandler.Instance.lcIPFlurry=IPFlurry;
		
		AdsHandler.Instance.lcGPAdmobBanner=GPAdmobBanner;
		AdsHandler.Instance.lcGPAdmobIntstl=GPAdmobIntstl;
		AdsHandler.Instance.lcGPCbAppId=GPCbAppId;
		AdsHandler.Instance.lcGPCbAppSig=GPCbAppSig;
		AdsHandler.Instance.lcGPLbAlert=GPLbAlert;
		AdsHandler.Instance.lcGPLbIntstl=GPLbIntstl;
		AdsHandler.Instance.lcGPFlurry=GPFlurry;
		
		AdsHandler.Instance.lcHeyzapPubId=HeyzapPubId;
		
		// Start runs each time a scene holding this object loads. FirstTimeFlag keeps
		// InitializeAds, and the analytics handoff, to the first call only.
		if(!AdsHandler.Instance.FirstTimeFlag){
			
			AdsHandler.Instance.lcGoogleAnalytics=GoogleAnalytics;
			AdsHandler.Instance.InitializeAds();
		AdsHandler.Instance.FirstTimeFlag=true;
		}
		
		// The banner is initialized on every Start, not only the first.
		AdsHandler.Instance.InitializeAdmobBanner();
		
		if(Application.loadedLevelName==CbAndLBIntstlScene)
		{
			
			
			//this segment is used to shuffle(bt CB nd LB) intestials ads on the given scene
			
			if(AdsHandler.Instance.FirstSceneAdsFlag){
				
				// Starting from FirstSceneAdsFlag true and FirstSceneAdsShuffle false, successive
				// visits show Leadbolt, then Chartboost, then nothing, and the cycle repeats.
				if(!AdsHandler.Instance.FirstSceneAdsShuffle)
				{
					AdsHandler.Instance.ShowLeadboltInterstitial();
					AdsHandler.Instance.FirstSceneAdsShuffle=!AdsHandler.Instance.FirstSceneAdsShuffle;
				}else{
					
					AdsHandler.Instance.ShowChartboost();
					AdsHandler.Instance.FirstSceneAdsFlag=!AdsHandler.Instance.FirstSceneAdsFlag;
					AdsHandler.Instance.FirstSceneAdsShuffle=!AdsHandler.Instance.FirstSceneAdsShuffle;
				}
			}else
			{
				AdsHandler.Instance.FirstSceneAdsFlag=!AdsHandler.Instance.FirstSceneAdsFlag;
			}
			
		}else if(Application.loadedLevelName==HeyzapAndAdmobScene)
		{
			
			//this segment is used to shuffle(bt HeyZapp nd Admob) intestials ads on the given scene
			if(AdsHandler.Instance.LastSceneAdsFlag){
				
				// This is the same three-step cycle: HeyzApp, then the Admob interstitial, then
				// nothing. The Admob interstitial is initialized one step before it is shown.
				if(!AdsHandler.Instance.LastSceneAdsShuffle)
				{
					AdsHandler.Instance.InitializeAdmobInterstitial();
					AdsHandler.Instance.ShowHeyzApp();
					AdsHandler.Instance.LastSceneAdsShuffle=!AdsHandler.Instance.LastSceneAdsShuffle;
				}else{
					
					AdsHandler.Instance.ShowAdmobInterstitial();
					AdsHandler.Instance.LastSceneAdsFlag=!AdsHandler.Instance.LastSceneAdsFlag;
					AdsHandler.Instance.LastSceneAdsShuffle=!AdsHandler.Instance.LastSceneAdsShuffle;
				}
			}else
			{
				AdsHandler.Instance.LastSceneAdsFlag=!AdsHandler.Instance.LastSceneAdsFlag;
			}
		}else if(Application.loadedLevelName==LeadboltAlertScene)
		{
			AdsHandler.Instance.ShowLeadboltAlert();
		}
	
	}
	
	/// <summary>
	/// This shares the flags with the scene-load branch in Start, so manual calls and scene loads
	/// advance one common cycle.
	/// </summary>
	public static void  showChartboostAndLeadboltManually()
	{
		//this segment is used to shuffle(bt CB nd LB) intestials ads on the given scene
		
			if(AdsHandler.Instance.FirstSceneAdsFlag){
				
				if(!AdsHandler.Instance.FirstSceneAdsShuffle)
				{
					AdsHandler.Instance.ShowLeadboltInterstitial();
					AdsHandler.Instance.FirstSceneAdsShuffle=!AdsHandler.Instance.FirstSceneAdsShuffle;
				}else{
					
					AdsHandler.Instance.ShowChartboost();
					AdsHandler.Instance.FirstSceneAdsFlag=!AdsHandler.Instance.FirstSceneAdsFlag;
					AdsHandler.Instance.FirstSceneAdsShuffle=!AdsHandler.Instance.FirstSceneAdsShuffle;
				}
			}else
			{
				AdsHandler.Instance.FirstSceneAdsFlag=!AdsHandler.Instance.FirstSceneAdsFlag;
			
		}
		
        }
	
	/// <summary>
	/// This shares LastSceneAdsFlag and LastSceneAdsShuffle with Start, so both paths advance one
	/// common cycle.
	/// </summary>
	public static void showAdmobAndHeyzapManually(){
		
		//this segment is used to shuffle(bt HeyZapp nd Admob) intestials ads on the given scene
		
		if(AdsHandler.Instance.LastSceneAdsFlag){
			
			if(!AdsHandler.Instance.LastSceneAdsShuffle)
			{
				AdsHandler.Instance.InitializeAdmobInterstitial();
				AdsHandler.Instance.ShowHeyzApp();
				AdsHandler.Instance.LastSceneAdsShuffle=!AdsHandler.Instance.LastSceneAdsShuffle;
			}else{
				
				AdsHandler.Instance.ShowAdmobInterstitial();
				AdsHandler.Instance.LastSceneAdsFlag=!AdsHandler.Instance.LastSceneAdsFlag;
				AdsHandler.Instance.LastSceneAdsShuffle=!AdsHandler.Instance.LastSceneAdsShuffle;
			}
		}else
		{
			AdsHandler.Instance.LastSceneAdsFlag=!AdsHandler.Instance.LastSceneAdsFlag;
		}
	}
	
	public static void showLeadboltAlertManually()
	{
		AdsHandler.Instance.ShowLeadboltAlert();
	}
}
