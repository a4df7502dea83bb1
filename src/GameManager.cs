using UnityEngine;

public class GameManager
{
	private static GameManager instance = null;

	public int currentCamera, numBoxes, timerTime, selectedMode, currentLevel;
	public GameObject Busted_1, Busted_2, Busted_3, Busted_4, Busted_5;
	public bool countingStatus, pauseStatus, gameoverStatus, startTimer, isTheifCaught, restoreButtonClicked;

	// The help screen comes on the first race only: Controlls clears it once shown.
	public bool helpEnable = true;

	private GameManager() {}

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
				instance = new GameManager();
			return instance;
		}
	}

	// True until LockInApps has done the first-run set-up under "isFirstTime".
	public bool IsFirstTime
	{
		get { return !PlayerPrefsX.GetBool("isFirstTime", false); }
	}

	// The map pin zooms between (minScale, minScale, minDepth) and (maxScale, maxScale, maxDepth), to and fro.
	public void ZoomInOutModifier(GameObject pin, float minScale, float minDepth, float maxScale, float maxDepth)
	{
		pin.transform.localScale = new Vector3(minScale, minScale, minDepth);
		iTween.ScaleTo(pin, iTween.Hash("scale", new Vector3(maxScale, maxScale, maxDepth), "easeType", iTween.EaseType.linear, "time", 0.5f, "looptype", iTween.LoopType.pingPong));
	}

	public void remove_ads()
	{
		PlayerPrefsX.SetBool("sms_unlock_remove_ads", true);
		AdsHandler.Instance.hideAdMob();
	}
}
