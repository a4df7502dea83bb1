/*
 * Drives the track selection screen: overlays a lock sprite on each of five tracks above the
 * unlocked count in trackcounter, shows the AdMob interstitial unless ads are removed or it is a
 * first run, and loads build index 2 for an unlocked track after setting GameManager.currentLevel.
 */
using UnityEngine;

public class SelectionScript : MonoBehaviour 
{

	private GameObject progressDialog;

	public tk2dSpriteCollectionData collection;
	// Use this for initialization
	void Start () 
	{		
		progressDialog=GameObject.Find("ProgressDialog");
		progressDialog.SetActive (false);

		/*****************************************************************************************************************/
		
		
		for(int i =1 ;i<=5;i++) // when trackcounter is 1 that means track 1 is unlocked and track 2,3,4,5 is locked.
		{
			
			// With trackcounter 2, tracks 3, 4 and 5 get a lock; a missing key defaults to 0, so
			// all five are locked.
			if(i > PlayerPrefs.GetInt ("trackcounter", 0))// when level is locked then load lock.
			{
				
				GameObject lock_img=new GameObject("level_lock");
				tk2dSprite spriteobj=lock_img.AddComponent<tk2dSprite>();
				spriteobj.Collection=collection;
				spriteobj.transform.parent=GameObject.Find("Track"+i).transform; 
				spriteobj.SetSprite(spriteobj.Collection.GetSpriteIdByName("level_lock"));
				spriteobj.transform.localScale=new Vector3(1,1,0);
				// z is forced to 0 so the lock sits in the track's plane, and sorting order 10
				// draws it over the track.
				spriteobj.transform.position=new Vector3(GameObject.Find("Track"+i).transform.position.x,GameObject.Find("Track"+i).transform.position.y,0);
				spriteobj.SortingOrder=10;

			}
		}
		if (!PlayerPrefsX.GetBool ("sms_unlock_remove_ads") && !GameManager.Instance.IsFirstTime) {
			AdsHandler.Instance.ShowAdmobInterstitial ();
		}
		
		
		AdsHandler.Instance.LogScreenGoogleAnalytic("SelectionScreen");
	}
	
	public void SelectTrack(int trackNum)
	{
		Debug.Log ("Selected Track ="+trackNum);
		

		// Taps on locked tracks do nothing.
		if (trackNum <= PlayerPrefs.GetInt ("trackcounter", 0)) {
			progressDialog.SetActive (true);
			AdsHandler.Instance.LogEventGoogleAnalytic ("Select Level");
			GameManager.Instance.currentLevel = trackNum;
			Application.LoadLevel (2);
		}
	}
	public void BackButton()
	{
		
		Application.LoadLevel (0);
	}
}
