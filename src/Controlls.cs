/*
 * Runs one level of a driving game in which the player reaches a target area and then returns to
 * the police zone. Start resets the flags shared through GameManager.Instance, looks up scene
 * objects by name, and either shows the help screen or starts the countdown straight away. Each
 * frame, Update counts down time in mode 2, ends the game at zero, and starts CheckTaskCompletion,
 * which detects the two stages of the task. Button handlers are ignored while pauseStatus or
 * gameoverStatus is set. showDialog slides the end or pause dialog in and then freezes time and
 * audio through stopEnvironment, and resumeBtn undoes this.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Controlls : MonoBehaviour
{
	public virtual  void  Start (){
		// Runs before the other lookups: GameObject.Find cannot see inactive objects, so each
		// level object is hidden here and only the current level's one stays findable.
		enableLevels ();
		Time.timeScale = 1.0f ;
		isAccelEnabled = false ;
		this.isBreakEnabled = false ;
		isDriveEnabled = true ;
		AudioListener.pause = false ;
		// SetCurrentCamera adds one before testing, so starting at 1 lands on 2 and enables camera
		// 0. Flags left set by a pause, win or game over before a reload would make it skip.
		GameManager.Instance.pauseStatus = false ;
		GameManager.Instance.gameoverStatus = false ;
		GameManager.Instance.currentCamera = 1 ;
		SetCurrentCamera ();
		GameManager.Instance.numBoxes = 0 ;
		dashBoard = GameObject.Find ("DashBoard");
		dialogBox = GameObject.Find ("DialogBox");
		gameOverText = GameObject.Find ("GameOverText");
		resumeBtnObj = GameObject.Find ("ResumeBtn");
		winText = GameObject.Find ("WinText");
		pauseText = GameObject.Find ("PauseText");
		frontWheel = GameObject.Find("WheelFL");
		rareWheel = GameObject.Find("WheelRR");
		helpDialog1 = GameObject.Find("HelpDialog1");
		nextLevelBtn = GameObject.Find("NextButton");
		helpScreen = GameObject.Find("HelpScreen");
		timerObject = GameObject.Find("TimerTxt");
		level = GameObject.Find("Level");
		mainCamera = GameObject.Find("Main_Camera");
		animationObj = GameObject.Find("Animation");
		animCamera = GameObject.Find("AnimationCamera");
		PlayerObj = GameObject.Find("Player");
		IceBlock = GameObject.Find("Ice");
		IceBlockOnVeh = GameObject.Find("IceOnVeh");
		// The lookup has to happen while the object is still active, because Find would return
		// null once it is hidden; the stored reference still works after hiding.
		IceBlockOnVeh.SetActive (false);
		GameManager.Instance.Busted_1 = GameObject.Find("BustedX1");
		GameManager.Instance.Busted_2 = GameObject.Find("BustedX2");
		GameManager.Instance.Busted_3 = GameObject.Find("BustedX3");
		GameManager.Instance.Busted_4 = GameObject.Find("BustedX4");
		GameManager.Instance.Busted_5 = GameObject.Find("BustedX5");
		// level is stored while active, so CheckTaskCompletion can turn it back on later through
		// this reference.
		level.SetActive (false);
		animCamera.SetActive (false);
		// Countdown budget in seconds; timerTime starts at the same 180, so the gauge begins at
		// its full angle.
		lapTime = 180 ;
		GameManager.Instance.timerTime = 180 ;
		isFuelReserve = false ;

		// An x of -8 is the parked off-screen position and 0 is on screen, matching the points
		// used by animateDialog.
		dashBoard.transform.localPosition = new Vector3(-8,0,6) ;
		dialogBox.transform.localPosition = new Vector3(-8,0,6) ;
		levelMapIndicator () ;
		GameManager.Instance.countingStatus = false ;
		// pauseStatus stays true, blocking input and the countdown, until the help screen is
		// closed or the else branch below clears it.
		GameManager.Instance.pauseStatus = true ;
		GameManager.Instance.gameoverStatus = false ;
		GameManager.Instance.startTimer = false ;
		GameManager.Instance.isTheifCaught = false ;
		// helpEnable is consumed once, so a reload skips help; hideHelpScreen then repeats the
		// else branch's start steps.
		if(GameManager.Instance.helpEnable)
		{
			GameManager.Instance.helpEnable = false ;
			showHelpScreen();
		}
		else
		{
			initialTime = Time.timeSinceLevelLoad ;

			GameManager.Instance.countingStatus = true ;
			GameManager.Instance.pauseStatus = false ;
			GameManager.Instance.gameoverStatus = false ;
			GameManager.Instance.startTimer = true ;

			NotificationEnabler();
		}

		// Only the banner for level 1 starts active; CheckTaskCompletion activates the banner for
		// the current level when its stage is reached.
		GameManager.Instance.Busted_1.SetActive(true);
		GameManager.Instance.Busted_2.SetActive(false);
		GameManager.Instance.Busted_3.SetActive(false);
		GameManager.Instance.Busted_4.SetActive(false);
		GameManager.Instance.Busted_5.SetActive(false);
	}
	
	/// <summary>
	/// In mode 1 the current level's target object is hidden. Otherwise the "LevelPre" notification
	/// for the level is shown, which holds pauseStatus for about 3 seconds.
	/// </summary>
	public virtual  void  NotificationEnabler (){
		if(GameManager.Instance.selectedMode == 1)
		{
			GameObject.Find("Level" + GameManager.Instance.currentLevel).SetActive(false);
			Debug.Log("Free Mode") ;
		}
		else
		{
			StartCoroutine( showNotification(GameObject.Find("LevelPre" + GameManager.Instance.currentLevel))) ;
		}
	}

	public virtual  void  Update (){
		// Starts a new check every frame; it yields only in the caught branch, and isTheifCaught
		// keeps later starts from re-entering that branch.
		StartCoroutine (CheckTaskCompletion ()) ;
		// gameOver clears countingStatus, so this branch fires only once per level.
		if(GameManager.Instance.timerTime < 1 && GameManager.Instance.countingStatus)
		{
			gameOver() ;
			GameObject.Find("FuelSound").audio.Stop() ;
		}
		else if((GameManager.Instance.startTimer && !GameManager.Instance.pauseStatus) && GameManager.Instance.selectedMode == 2)
		{
			// Remaining seconds, e.g. 30 s after initialTime: 180 - 30 = 150; past the budget it
			// goes below 1, so game over follows even if a notification held the clock then.
			GameManager.Instance.timerTime = (int)(lapTime - (Time.timeSinceLevelLoad - initialTime)) ;
			// The needle angle equals minus the seconds left; with 150 s left it rotates -150
			// degrees about z.
			GameObject.Find("FuelGuage").transform.localRotation = Quaternion.Euler (0,0,  -GameManager.Instance.timerTime);
			// isFuelReserve makes the warning sound start only once per level, when under 30 s
			// remain; Start resets the flag.
			if(GameManager.Instance.timerTime < 30 && !isFuelReserve)
			{
				isFuelReserve = true ;
				GameObject.Find("FuelSound").audio.Play() ;
			}
		}
	}

	public virtual  void  pauseButton (){
		// The guard means the toggle always yields true here; leaving a pause goes through
		// resumeBtn, since this method does nothing while paused.
		if(! isGamePaused())
		{
			GameManager.Instance.pauseStatus = !GameManager.Instance.pauseStatus ;
			pauseGame() ;
		}
	}

	/// <summary>
	/// Accelerate and brake are press/release pairs that set and clear the flags declared at the
	/// end of the class.
	/// </summary>
	public virtual  void  AccelDown (){
		if(!isGamePaused())
			isAccelEnabled = true ;
	}

	public virtual  void  AccelUp (){
		if(!isGamePaused())
			isAccelEnabled = false ;
	}

	public virtual  void  BreakDown (){
		if(!isGamePaused())
			this.isBreakEnabled = true ;
	}

	public virtual  void  BreakUp (){
		if(!isGamePaused())
			this.isBreakEnabled = false ;
	}

	public virtual  void  DriveForward (){
		if(!isGamePaused())
		{
			// Each press flips the direction and bounces the "Nob" to y 0.28 for forward or -0.53
			// for the other direction.
			isDriveEnabled = ! isDriveEnabled ;
			if(isDriveEnabled)
				iTween.MoveTo(GameObject.Find("Nob"), iTween.Hash("position", new Vector3(3.38f, 0.28f, 6.916002f), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
			else
				iTween.MoveTo(GameObject.Find("Nob"), iTween.Hash("position", new Vector3(3.38f, -0.53f, 6.916002f), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
		}
	}

	/// <summary>
	/// The parity of currentCamera selects the camera: 2 enables cameraArray[0] with the dashboard
	/// at x -8, and 3 enables cameraArray[1] with it at x 0. The array needs both entries.
	/// </summary>
	public virtual  void  SetCurrentCamera (){
		if(!isGamePaused())
		{
			GameManager.Instance.currentCamera = GameManager.Instance.currentCamera + 1 ;
			if(GameManager.Instance.currentCamera % 2 == 0)
			{
				cameraArray[0].camera.enabled = true ;
				cameraArray[1].camera.enabled = false ;
				dashBoard.transform.localPosition = new Vector3(-8,0,6) ;
			}
			else if(GameManager.Instance.currentCamera % 2 == 1)
			{
				cameraArray[0].camera.enabled = false ;
				cameraArray[1].camera.enabled = true ;
				dashBoard.transform.localPosition = new Vector3(0,0,6) ;
			}
		}
	}

	public virtual  void  DriveBack (){
		// Unlike the other handlers, this one is not blocked while paused.
		isDriveEnabled = false ;
	}

	public virtual  void  gameOver (){
		// Clearing countingStatus and startTimer stops both branches of Update and both stages of
		// CheckTaskCompletion; gameoverStatus blocks input.
		GameManager.Instance.isTheifCaught = false ;
		GameManager.Instance.startTimer = false ;
		GameManager.Instance.gameoverStatus = true ;
		GameManager.Instance.countingStatus = false ;
		gameStatus = "gameover" ;
		GameObject.Find("GameOverSound").audio.Play() ;
		showDialog() ;
	}

	public virtual  void  gameWin (){
		gameStatus = "win" ;
		GameObject.Find("WinSound").audio.Play() ;
		// showDialog runs before the increment, so its level-5 test sees the level just won.
		showDialog() ;
		GameManager.Instance.currentLevel ++;
		
		// "trackcounter" rises by one, up to 5, only when the new level passes the stored value.
		// With 2 stored, winning level 2 gives 3 > 2 and stores 3; winning level 1 gives 2 and
		// leaves it unchanged.
		int number = PlayerPrefs.GetInt("trackcounter",0);
		if (number < 5 && GameManager.Instance.currentLevel > number)
		{
			number++;
			PlayerPrefs.SetInt("trackcounter", number);
		}
	}

	public virtual  void  pauseGame (){
		GameManager.Instance.pauseStatus = true ;
		gameStatus = "pause" ;
		showDialog() ;
	}

	public virtual  void  showDialog (){
			// gameStatus chooses which texts and buttons to hide; resetFinalDialog shows them all
			// again after a resume.
			if(gameStatus == "gameover")
			{
				winText.SetActive(false) ;
				pauseText.SetActive(false) ;
				resumeBtnObj.SetActive(false) ;
				nextLevelBtn.SetActive(false) ;
			}
			else if(gameStatus == "win")
			{
				gameOverText.SetActive(false) ;
				pauseText.SetActive(false) ;
				resumeBtnObj.SetActive(false) ;
				if(GameManager.Instance.currentLevel == 5)
				{
					nextLevelBtn.SetActive(false) ;
				}
			}
			else if(gameStatus == "pause")
			{
				winText.SetActive(false) ;
				gameOverText.SetActive(false) ;
				nextLevelBtn.SetActive(false) ;
			}
			// The box slides to x 0 first, and only when the 0.5 s tween ends does stopEnvironment
			// freeze time and audio.
			iTween.MoveTo(dialogBox, iTween.Hash("position", new Vector3(0, dialogBox.transform.position.y, dialogBox.transform.position.z), "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f, "onComplete", "stopEnvironment", "oncompletetarget", gameObject));
			// The component added here is removed again by resumeBtn.
			GameObject.Find("ResettingObject").AddComponent("FinalSceneAds");
	}

	public virtual  void  resumeBtn (){
		Debug.Log("Resume button clicked !") ;
		GameManager.Instance.pauseStatus = false ;
		Time.timeScale = 1.0f ;
		AudioListener.pause = false ;
		// Time and audio are restored before the slide-out, and resetFinalDialog runs when it
		// completes.
		iTween.MoveTo(dialogBox, iTween.Hash("position", new Vector3(-8, dialogBox.transform.position.y, dialogBox.transform.position.z), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f, "onComplete", "resetFinalDialog", "oncompletetarget", gameObject));
		GameObject.Destroy(GameObject.Find("ResettingObject").GetComponent("FinalSceneAds")) ;
	}

	public virtual  void  mainMenuBtn (){
		// Time.timeScale is global and persists across scene loads, so the frozen value from
		// stopEnvironment has to be undone before loading.
		Time.timeScale = 1.0f ;
		Application.LoadLevel(0) ;
	}

	public virtual  void  replayBtn (){
		// gameWin has already advanced currentLevel, so one is subtracted here to replay the level
		// just won.
		if(gameStatus == "win")
		GameManager.Instance.currentLevel = GameManager.Instance.currentLevel - 1 ;
		Time.timeScale = 1.0f ;
		Application.LoadLevel(Application.loadedLevel) ;
	}
	
	public virtual  void  NextBtn (){
		Time.timeScale = 1.0f ;
		// The same scene reloads with the advanced currentLevel, so Start then keeps the next
		// level's object active.
		Application.LoadLevel(Application.loadedLevel) ;
		
	}

	public virtual  void  resetFinalDialog (){
		winText.SetActive(true) ;
		gameOverText.SetActive(true) ;
		pauseText.SetActive(true) ;
		nextLevelBtn.SetActive(true) ;
	}

	public virtual  IEnumerator  CheckTaskCompletion (){
		// Both wheel positions must lie inside a zone's bounds, so a single wheel crossing into it
		// does not count.
		var frontWheel = this.frontWheel.transform.position ;
		var rareWheel = this.rareWheel.transform.position ;
		if(!GameManager.Instance.isTheifCaught && GameManager.Instance.countingStatus)
		{
			if(GameObject.Find("CurrentLevel").collider.bounds.Contains(frontWheel))
			{
				if(GameObject.Find("CurrentLevel").collider.bounds.Contains(rareWheel))
				{
					// This is set before the first yield, so checks started on later frames skip
					// this stage while the banner animates.
					GameManager.Instance.isTheifCaught = true ;
					level.SetActive(true) ;
					GameObject.Find("Level" + GameManager.Instance.currentLevel).SetActive(false) ;
					levelMapIndicator() ;
					if (GameManager.Instance.currentLevel == 1)
					{
						GameManager.Instance.Busted_1.SetActive(true);
						iTween.MoveTo(GameManager.Instance.Busted_1, iTween.Hash("position", new Vector3(0,0,6), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
						// The banner stays centred for 2 s, then slides out to x -10 in 0.1 s and
						// calls gameWin123 on this object.
						yield return new WaitForSeconds(2);
						iTween.MoveTo(GameManager.Instance.Busted_1, iTween.Hash("position", new Vector3(-10,0,6), "islocal", true, "easeType", iTween.EaseType.linear, "time", 0.1f,"onComplete", "gameWin123", "oncompletetarget", gameObject));

					}else if(GameManager.Instance.currentLevel == 2) 
					{	
						GameManager.Instance.Busted_2.SetActive(true);
						iTween.MoveTo(GameManager.Instance.Busted_2, iTween.Hash("position", new Vector3(0,0,6), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
						yield return new WaitForSeconds(2);
						iTween.MoveTo(GameManager.Instance.Busted_2, iTween.Hash("position", new Vector3(-10,0,6), "islocal", true, "easeType", iTween.EaseType.linear, "time", 0.1f,"onComplete", "gameWin123", "oncompletetarget", gameObject));

					}else if(GameManager.Instance.currentLevel == 3) 
					{	
						GameManager.Instance.Busted_3.SetActive(true);
						iTween.MoveTo(GameManager.Instance.Busted_3, iTween.Hash("position", new Vector3(0,0,6), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
						yield return new WaitForSeconds(2);
						iTween.MoveTo(GameManager.Instance.Busted_3, iTween.Hash("position", new Vector3(-10,0,6), "islocal", true, "easeType", iTween.EaseType.linear, "time", 0.1f,"onComplete", "gameWin123", "oncompletetarget", gameObject));

					}else if(GameManager.Instance.currentLevel == 4) 
					{	
						GameManager.Instance.Busted_4.SetActive(true);
						iTween.MoveTo(GameManager.Instance.Busted_4, iTween.Hash("position", new Vector3(0,0,6), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
						yield return new WaitForSeconds(2);
						iTween.MoveTo(GameManager.Instance.Busted_4, iTween.Hash("position", new Vector3(-10,0,6), "islocal", true, "easeType", iTween.EaseType.linear, "time", 0.1f,"onComplete", "gameWin123", "oncompletetarget", gameObject));

					}else if(GameManager.Instance.currentLevel == 5) 
					{	
						GameManager.Instance.Busted_5.SetActive(true);
						iTween.MoveTo(GameManager.Instance.Busted_5, iTween.Hash("position", new Vector3(0,0,6), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
						yield return new WaitForSeconds(2);
						iTween.MoveTo(GameManager.Instance.Busted_5, iTween.Hash("position", new Vector3(-10,0,6), "islocal", true, "easeType", iTween.EaseType.linear, "time", 0.1f,"onComplete", "gameWin123", "oncompletetarget", gameObject));

					}

					// level is moved to a fixed world position for each level from 1 to 5; any
					// other value leaves it where it is.
					if(GameManager.Instance.currentLevel == 1)
						level.transform.position = new Vector3(1107, 104.5f , 711) ;
					else if(GameManager.Instance.currentLevel == 2)
						level.transform.position = new Vector3(1149.28f,131,535) ;
					else if(GameManager.Instance.currentLevel == 3)
						level.transform.position = new Vector3(748.49f,122.79f,623.24f) ;
					else if(GameManager.Instance.currentLevel == 4)
						level.transform.position = new Vector3(750.9f,141.51f,454) ;
					else if(GameManager.Instance.currentLevel == 5)
						level.transform.position = new Vector3(1177.3f,108.1f,316.2f) ;

				}
			}
		} 
		else if(GameManager.Instance.isTheifCaught && GameManager.Instance.countingStatus)
		{
			// Second stage: both wheels inside the "Police" bounds win. Flags are cleared first,
			// so later frames do nothing more.
			if(GameObject.Find("Police").collider.bounds.Contains(frontWheel))
			{
				if(GameObject.Find("Police").collider.bounds.Contains(rareWheel))
				{
					GameManager.Instance.isTheifCaught = false ;
					GameManager.Instance.startTimer = false ;
					GameManager.Instance.gameoverStatus = true ;
					GameManager.Instance.countingStatus = false ;
					gameWin ();
				}
			}
		}
	}

	public virtual  bool  isGamePaused (){
		// Either flag counts as paused, so input is blocked during notifications and after the
		// game ends as well.
		return GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus ;
	}

	public virtual  void  loadCars ( int num  ){
		 
		// Hides "Luguage", resets the box count, and shows the "Loaded" notification with a sound.
		Debug.Log("LoadCar") ;
		GameObject.Find("Luguage").SetActive(false) ;

		GameManager.Instance.numBoxes = 0 ;
		StartCoroutine (showNotification(GameObject.Find("Loaded"))) ;
		GameObject.Find("BoxSound").audio.Play() ;
	}

	public virtual  IEnumerator  showNotification ( GameObject gameObj  ){
		// Holds pauseStatus for about 3 s in total: 2 s on screen, a slide out, then 1 s more
		// before clearing it.
		GameManager.Instance.pauseStatus = true ;
		animateDialog(gameObj, new Vector3(0,0,6)) ;
		yield return new WaitForSeconds(2);
		animateDialog(gameObj, new Vector3(-8,0,6)) ;
		yield return new WaitForSeconds(1);
		GameManager.Instance.pauseStatus = false ;
	}

	public virtual  void  animateDialog ( GameObject gameObj ,  Vector3 points  ){
		iTween.MoveTo(gameObj, iTween.Hash("position", points, "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
	}

	public virtual  void  showHelpScreen (){
		// Start leaves pauseStatus true while this screen is shown, so nothing runs until
		// hideHelpScreen.
		animateDialog (GameObject.Find("HelpScreen"), new Vector3(0,0,6)) ;
	}

	public virtual  void  hideHelpScreen (){
		animateDialog (GameObject.Find("HelpScreen"), new Vector3(-8,0,6)) ;
		GameManager.Instance.countingStatus = true ;
		GameManager.Instance.pauseStatus = false ;
		GameManager.Instance.gameoverStatus = false ;
		GameManager.Instance.startTimer = true ;
		// Resetting the start time keeps the time spent reading help out of the countdown.
		initialTime = Time.timeSinceLevelLoad ;
		NotificationEnabler () ;
	}

	public virtual  IEnumerator  stopEnvironment (){
		Debug.Log("Stop Environment called!") ;
		AudioListener.pause = true ;
		// A timeScale of 0 freezes scaled time, tweens and the countdown until resumeBtn or
		// resumeEnvironment sets it back to 1.
		Time.timeScale = 0.0f ;
		yield return new WaitForSeconds(1.0f);
	}

	public virtual  void  resumeEnvironment (){
		Time.timeScale = 1.0f ;
		AudioListener.pause = false ;
	}

	public virtual  void  levelMapIndicator (){
		GameManager.Instance.ZoomInOutModifier (GameObject.Find("Pin"), 0.5f, 15.0f, 1.0f, 15.0f) ;
	}

	public virtual  void  enableLevels (){
		// Deactivates Level1 to Level5 except the current one; with currentLevel 3, levels 1, 2, 4
		// and 5 are hidden.
		for(int i=1;i<=5;i++)
		{
			if(i != GameManager.Instance.currentLevel)
			{
				GameObject.Find("Level" + i).SetActive(false) ;
			}
		}
	}

	public bool isAccelEnabled;

	public bool isBreakEnabled;

	public bool isDriveEnabled;

	/// <summary>
	/// Index 0 and index 1 are toggled by SetCurrentCamera.
	/// </summary>
	public GameObject[] cameraArray;

	public GameObject dashBoard;

	private GameObject dialogBox ;

	private GameObject gameOverText ;

	private GameObject winText ;

	private GameObject pauseText ;

	private GameObject nextLevelBtn ;

	private GameObject resumeBtnObj ;

	private GameObject gameStop ;

	private GameObject frontWheel ;

	private GameObject rareWheel ;

	private GameObject helpDialog1 ;

	private GameObject helpScreen ;

	private GameObject level ;

	private GameObject Car1onTrailer ;

	private GameObject Car2onTrailer ;

	private GameObject timerObject ;

	/// <summary>
	/// Value of Time.timeSinceLevelLoad when the countdown started; the remaining time is measured
	/// from it.
	/// </summary>
	private float initialTime ;

	private float lapTime ;

	private float seconds ;

	private float fraction ;

	private bool isFuelReserve ;

	/// <summary>
	/// Holds "gameover", "win" or "pause" and tells showDialog which elements to hide.
	/// </summary>
	private string gameStatus ;

	private GameObject mainCamera ;

	private GameObject animationObj ;

	private GameObject animCamera ;

	private GameObject PlayerObj ;

	private GameObject IceBlock ;

	private GameObject IceBlockOnVeh ;

	public  void  Main (){
	}
}
