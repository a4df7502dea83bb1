/*
 * Runs the main menu: hides its panels, counts visits for a rating prompt, shows an interstitial
 * unless ads are removed, and handles mode, help, exit, feedback and rating taps. isMainMenuEnable
 * blocks the race and remove-ads buttons and the help panel while a panel or dialog is open. While
 * enabled, it listens to billing events; buying or listing the remove-ads product stores a lasting
 * flag and hides the banner.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuScript : MonoBehaviour 
{

	private GameObject helpScreen;
	private GameObject ExitDialog;
	private bool isMainMenuEnable;
	private GameObject RateUs;
	private GameObject ModeSelect;

	void Start () 
	{
		// GameObject.Find sees only active objects, so each panel is found before being
		// deactivated.
		helpScreen = GameObject.Find ("HelpScreen");
		ModeSelect = GameObject.Find ("ModeSelect");
		ModeSelect.SetActive (false);
		helpScreen.SetActive (false);
		
		ExitDialog = GameObject.Find ("ExitDialog");
		RateUs=GameObject.Find ("RateUs");
		isMainMenuEnable = true;
		ExitDialog.SetActive (false);
		RateUs.SetActive(false);

		// Adds one to a persisted visit counter on each menu load; LockInApps seeds it with 0 on
		// first launch.
		int show_rate_dialog=PlayerPrefs.GetInt ("rating_dialog", 0);		
		PlayerPrefs.SetInt ("rating_dialog", show_rate_dialog+1);
		
		// Every seventh visit opens the rating prompt and locks the menu: counter values 7, 14 and
		// 21 pass the modulo test, 1 to 6 do not.
		if (PlayerPrefs.GetInt ("rating_dialog", 0) % 7==0) {
			RateUs.SetActive (true);
			isMainMenuEnable = false;
		}
		
		// Skips ads once removal is bought or on a first run; otherwise reloads the AdMob
		// interstitial that SelectionScript.Start shows, then shows Heyzap's.
		if (!PlayerPrefsX.GetBool ("sms_unlock_remove_ads") && !GameManager.Instance.IsFirstTime) {

			AdsHandler.Instance.InitializeAdmobInterstitial ();
			AdsHandler.Instance.ShowHeyzApp ();
		}
		
		AdsHandler.Instance.LogScreenGoogleAnalytic("MainMenu");
	}
	
	void Update () 
	{
		// On Android the back key opens the exit dialog and locks the menu; the check repeats on
		// every frame the key is held.
		if (Application.platform == RuntimePlatform.Android) {
			if(Input.GetKey (KeyCode.Escape))
			{
				ExitDialog.SetActive(true);
				isMainMenuEnable = false;

			}
		}
	}

	public void RaceBtnUp()
	{
		if (isMainMenuEnable) {
			isMainMenuEnable = false;
			ModeSelect.SetActive (true);			
		}
	}

	public void SelectMode (int mode) 
	{
		GameManager.Instance.selectedMode = mode;
		Application.LoadLevel (1);

		AdsHandler.Instance.LogEventGoogleAnalytic ("RaceButtonUp");
	}

	public void HelpBtnUp()
	{
		// The tap is logged and the flag cleared even if the menu was already locked.
		if (isMainMenuEnable) {
			helpScreen.SetActive (true);
		}
		isMainMenuEnable = false;

		AdsHandler.Instance.LogEventGoogleAnalytic ("HelpButtonUp");
	}
	
	public void HideHelpScreen()
	{
		isMainMenuEnable = true;
		helpScreen.SetActive (false);
	}
	public void HideModeScreen()
	{
		isMainMenuEnable = true;
		ModeSelect.SetActive (false);
	}
	public void YesButtonUp()
	{
		Application.Quit ();
	}
	
	public void NoButtonUp()
	{
		ExitDialog.SetActive (false);
		isMainMenuEnable = true;
	}
	
	public void SendEmail()
	{
		isMainMenuEnable = true;
		RateUs.SetActive (false);
		string email = "feedback@studio.example";
		string subject = MyEscapeURL ("Feeback");
		string body = MyEscapeURL ("");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	/// <summary>
	/// Unity's URL escaping turns spaces into '+', which mailto links do not decode as spaces, so
	/// they become %20: 'a b' gives 'a%20b'.
	/// </summary>
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	
	public void RateUsBtn()
	{
		isMainMenuEnable = true;
		RateUs.SetActive (false);
		PlayerPrefs.SetString ("RatingDate",System.DateTime.Now.ToString());
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.snowdrive");
	}
	
	/* ------------------------------------------In App Purchase -----------------------------------------------------------*/
	
	void OnEnable()
	{
		// Listen to all events for illustration purposes
		Debug.Log ("OnEnable called..!");
		GoogleIAB.init( "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY");

		// Every handler added here is removed in OnDisable, so a disabled or destroyed menu stops
		// receiving billing callbacks and is never subscribed twice.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent; 
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent; 
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void OnDisable()
	{
		// Remove all event handlers
		Debug.Log ("OnDisable called..!");
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent; 
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent; 
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void billingSupportedEvent()
	{
		Debug.Log ("**** billingSupportedEvent******");
	}
	void billingNotSupportedEvent( string error )
	{		
		Debug.Log( "**** billingNotSupportedEvent**** " + error );
	}
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "**** queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count )  );		
		// Calls remove_ads for each SKU whose product id equals the remove-ads product; other SKUs
		// are only logged.
		for (int i=0; i<skus.Count; i++) {
			Debug.Log("Sku name-->" + skus[i].productId);
			if(skus[i].productId.Equals("sms_unlock_remove_ads"))
			{ 
				remove_ads();
			}
		}
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "**** queryInventoryFailedEvent: " + error );
	}
	
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "**** purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		// Only the remove-ads product has an effect; other successful purchases are ignored.
		if(purchase.productId.Equals("sms_unlock_remove_ads"))
		{ 
			remove_ads();
		}
	}
	
	
	void purchaseFailedEvent( string error )
	{
		Debug.Log( "**** purchaseFailedEvent: " + error );
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "**** consumePurchaseSucceededEvent: " + purchase );
	}
	
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "**** consumePurchaseFailedEvent: " + error );
	}
	
	/* ------------------------------------------In App Purchase End -----------------------------------------------------------*/
	
	public void RemoveAdsUp()
	{
		// Starts a purchase only while no panel is open; the result arrives later through the
		// purchase events above.
		if(isMainMenuEnable)
			GoogleIAB.purchaseProduct( "sms_unlock_remove_ads" );
	}
	
	public void remove_ads() 
	{
		// The flag persists across launches and is read by AdsHandler.InitializeAds, this menu's
		// Start and SelectionScript.Start to skip ad setup and interstitials.
		PlayerPrefsX.SetBool ("sms_unlock_remove_ads", true);
		AdsHandler.Instance.hideAdMob();
	}
}
