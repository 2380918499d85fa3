/*
 * Runs one play session of a level: Update counts timermain down each frame, shows it as mm:ss,
 * and calls the fail path once when it reaches zero. UI buttons switch panels, load scenes by
 * build index, and show or hide ads through AdsManager.Instance. Pausing, failing and quitting
 * slow Time.timeScale to 0.0001 and set AudioListener.volume to 0, and other handlers set them
 * back, since both are global and outlive scene loads. Completing a level stops the countdown and
 * may raise the saved unlocked level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Gamemanagermain : MonoBehaviour {



	/// <summary>
	/// Set by Awake; if several instances exist, Instance returns whichever woke last.
	/// </summary>
	private static Gamemanagermain instance;
	public float timermain;
	string timeString;
	public Text timermaintext;
	public GameObject popupone,particlesengine, particlefire;
	public GameObject startpanel,
	leveloneobjects,leveltwoobjects,levelthreeobjects,levelfourobjects,levelfiveobjects,levelssixobjects,levelssevenobjects,levelseightobjects,levelsnineobjects,levelstenobjects,
	levelselevenobjects,levelstwelveobjects,levelsthirteenobjects,levelsfourteenobjects,levelsfifteenobjects,levelssixteenobjects,levelsseventeenobjects,
	levelseightteenobjects,levelsnineteenobjects,levelstwentyteenobjects;

	public GameObject AeroplanePrefab;
	public GameObject Startpanelinstrctn;
	public GameObject levelfailpanel,levelcompletepanel,pausepanel,quitpanel,trottleupimgtxt,speedslowimgtxt, hitwaypointstxt,tiltbackimgtxt,brakeholdtxt,
	trotlespeedupimg,trottlehandupsimg,lowalitude,levelcomplteobject;


	public AudioClip airportsound;
	public AudioSource airportnew;


	public GameObject planeone;
	public GameObject planetwo;
	public GameObject planethree;
	public GameObject planefour;
	public GameObject planefive;
	public GameObject camraone,camratwo,planePostion,planepos,loadingscreengm;

	void Awake()
	{
		instance=this;
		planepos=planePostion;


	}

	// Use this for initialization
	void Start () {
		iscompleteads = true; //did to show ad one time
		// Hides the start panel and banner and sets normal time before the rest of level setup.
		okaybtn ();
		bar = gameObject.GetComponent<Scrollbar> ();
		levelfailpanel.SetActive (false);

		// Any selected level from 1 to 20 shows the instruction panel; other values, such as 0,
		// leave it hidden.
		if((Levelsslection.LevelSelected == 1) || (Levelsslection.LevelSelected == 2)|| (Levelsslection.LevelSelected == 3)||
		   (Levelsslection.LevelSelected == 4)|| (Levelsslection.LevelSelected == 5)|| (Levelsslection.LevelSelected == 6)||
		   (Levelsslection.LevelSelected == 7)|| (Levelsslection.LevelSelected == 8)|| (Levelsslection.LevelSelected == 9)||
		   (Levelsslection.LevelSelected == 10)|| (Levelsslection.LevelSelected == 11)|| (Levelsslection.LevelSelected == 12)||
		   (Levelsslection.LevelSelected == 13)|| (Levelsslection.LevelSelected == 14)|| (Levelsslection.LevelSelected == 15)||
		   (Levelsslection.LevelSelected == 16)|| (Levelsslection.LevelSelected == 17)|| (Levelsslection.LevelSelected == 18)||
		   (Levelsslection.LevelSelected == 19)|| (Levelsslection.LevelSelected == 20))
			{
			print("level slected jnb");
			Startpanelinstrctn.SetActive(true);
			Time.timeScale = 1;
			}




		isfailads = true; // did to show ads one time

        // Keeps the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

	#region currency rules


	/// <summary>
	/// Returns null until some instance has run Awake.
	/// </summary>
	public static Gamemanagermain Instance
	{

		get
		{

			return instance;

		}

	}


	#endregion


	public void okaybtn(){


		AdsManager.Instance.HideBanner ();
		Time.timeScale = 1;
		startpanel.SetActive (false);

	}

	public void playbtninstrct() {


		Startpanelinstrctn.SetActive (false);
		startpanel.SetActive (true);
		airportnew.Play ();
		Time.timeScale = 1;
	}


	public void onbackbtninxtrct() {

		startpanel.SetActive (false);

		AdsManager.Instance.HideBanner ();
		// Loads the scene at build index 2, the same target as onnextlevel.
		Application.LoadLevel (2);
		Time.timeScale = 1;
	}

	public void onlevelfail(){


		startpanel.SetActive (false);
		// Only the first failure after Start shows ads, because Start sets isfailads and this
		// branch clears it.
		if(isfailads==true){
		AdsManager.Instance.ShowInterstitial ();
		AdsManager.Instance.ShowBannerAtTop ();
		isfailads=false;
		}
		levelfailpanel.SetActive (true);
		// Slows time to a ten-thousandth of normal instead of stopping it, and mutes all sound
		// through the listener.
		Time.timeScale = 0.0001f;
		AudioListener.volume = 0;
	}

	public void onRestart(){
		AdsManager.Instance.HideBanner ();
		startpanel.SetActive (true);
		levelfailpanel.SetActive (false);
		// Reloads the current scene by its index; time and volume are reset here because both are
		// global and carry into the reloaded scene.
		Application.LoadLevel (Application.loadedLevel);
		AudioListener.volume = 1;
		Time.timeScale = 1;
	}

	public void onrestartlvlfail(){
		AdsManager.Instance.HideBanner ();
		startpanel.SetActive (false);
		levelfailpanel.SetActive (false);
		Application.LoadLevel (3);
		// Scene 3 opens with time at zero, since timeScale carries across the load.
		Time.timeScale = 0f;
		AudioListener.volume = 1;

	}

	/// <summary>
	/// Resumes time and sound without reloading, unlike onRestart.
	/// </summary>
	public void onRestartpausepanel(){
		AdsManager.Instance.HideBanner ();
		startpanel.SetActive (false);
		levelfailpanel.SetActive (false);
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}

	public void onmainmenu(){


		AdsManager.Instance.ShowInterstitial ();
		AdsManager.Instance.HideBanner ();
		startpanel.SetActive (false);
		// Loads build index 1 right after requesting the interstitial.
		Application.LoadLevel (1);
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}

	public void onnextlevel(){
		AdsManager.Instance.HideBanner ();
		Application.LoadLevel (2);
		Time.timeScale = 1;
	}

	public void onpause(){

		startpanel.SetActive (false);
		pausepanel.SetActive (true);
		AdsManager.Instance.ShowUnityAdd ();
		AdsManager.Instance.ShowBannerAtTop ();

		Time.timeScale = 0.0001f;
		AudioListener.volume = 0;
	}
	public void onresume(){
		AdsManager.Instance.HideBanner ();
		pausepanel.SetActive (false);
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}
	public void onquit(){
		AdsManager.Instance.ShowUnityAdd ();
		pausepanel.SetActive (false);
		quitpanel.SetActive (true);
		Time.timeScale = 0.0001f;
		AudioListener.volume = 0;
	}



	public void onyes(){
		

		Application.Quit ();
	}

	public void onno(){
		Time.timeScale = 1;
		AudioListener.volume = 1;
		quitpanel.SetActive (false);
	}

	public void showads(){
		AdsManager.Instance.ShowInterstitial ();
		AdsManager.Instance.ShowBannerAtTop ();
	}

	public void onlevelcomplete(){

		// Ads show only for the first completion after Start.
		if (iscompleteads==true) {
		AdsManager.Instance.ShowUnityAdd ();
		AdsManager.Instance.ShowBannerAtTop ();
			iscompleteads=false;
		}
		// Stops the countdown in Update, so a won level can't fail at zero.
		enabled = false;

		// Saves the level as unlocked only if it exceeds the stored value (default 0); with
		// Unlocked at 3, finishing level 4 stores 4, while finishing level 2 changes nothing.
		if (Levelsslection.LevelSelected >= PlayerPrefs.GetInt ("Unlocked", 0) + 1) {
			PlayerPrefs.SetInt ("Unlocked", Levelsslection.LevelSelected);
		}
	}

	public void onrateus()
	{
	}

	/// <summary>
	/// Splits whole seconds into minutes and seconds and pads each to two digits: 125 gives 2 and
	/// 5, so "02:05"; 754 gives "12:34".
	/// </summary>
	public string GetTimeString(int timeTkn)
	{
		int minutes = timeTkn / 60;
		int seconds = timeTkn % 60;
		if(seconds<10 && minutes <10)
		{
			timeString = "0" + minutes.ToString() + ":0" + seconds.ToString ();
		}
		else if(seconds>9 && minutes <10)
		{
			timeString = "0" + minutes.ToString() + ":" + seconds.ToString ();
		}
		else if(seconds<10 && minutes >9)
		{
			timeString = minutes.ToString() + ":0" + seconds.ToString ();
		}
		else
		{
			timeString = minutes.ToString() + ":" + seconds.ToString ();
		}
		return timeString;

	}

	public void ontimerstop(){	
		timermain= 0;	
	}
	/// <summary>
	/// Latch so the timeout fail runs only once per scene, even while Update keeps running.
	/// </summary>
	bool isadshow;

	Scrollbar bar;
	public GameObject lowaltidue;
	public GameObject loadingscreen;
	public GameObject trotlegraph;
	bool isfailads, iscompleteads;
	void Update () {

	
		timermain -= Time.deltaTime ; 
		timermaintext.text =string.Format ("{00:00}", timermain);

		// The cast drops the fraction, so 59.7 seconds shows as "00:59".
		timermaintext.text = GetTimeString((int)timermain);

		// On the first frame the timer reaches zero, fail the level, clamp the timer to zero and
		// set the latch.
		if(timermain <= 0 && !isadshow){
			onlevelfail ();
			ontimerstop ();
			isadshow=true;
		}
	}






}
