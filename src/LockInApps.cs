/*
 * On the first launch only, marks setup done and stores default unlock, ad and track-progress
 * values; later launches leave them untouched.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (!PlayerPrefsX.GetBool("isFirstTime", false)) {
			PlayerPrefsX.SetBool ("isFirstTime", true);
			PlayerPrefsX.SetBool ("tr_marshcar", false);
			PlayerPrefsX.SetBool ("tr_hummercar", false);
			PlayerPrefsX.SetBool ("sms_unlock_remove_ads", false);
			PlayerPrefs.SetInt ("rating_dialog", 0);
			PlayerPrefs.SetInt ("trackcounter", 1);
			
			
		} 
	}	
}
