using UnityEngine;

public class FinalSceneAds : MonoBehaviour {

	// Controlls adds this to ResettingObject when the pause, game-over or win dialog comes in.
	void Start () {
		if (!PlayerPrefsX.GetBool ("sms_unlock_remove_ads")) {
			AdsController.showAdmobAndHeyzapManually ();
		}
	}
}
