/*
 * Drives the level-selection screen: on start it hides one lock overlay per level covered by the
 * saved "Unlocked" count. A button press stores the chosen level number in a static field, shows a
 * loading panel, asks AdsManager for an interstitial and loads scene index 3. Because
 * LevelSelected is static, it survives the scene change, so code in the next scene can read which
 * level was picked. The back button returns to scene index 1 and resets the global time scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Levelsslection : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the most recently awakened component and read through the Instance property.
	/// </summary>
	private static Levelsslection instance;
	/// <summary>
	/// Static so it outlives this object when Application.LoadLevel replaces the scene. It holds 1
	/// to 20 after a matched button and keeps its previous value otherwise.
	/// </summary>
	public static int LevelSelected;
	 public GameObject loadinglevelsscren;
	public  GameObject loadingpanle;
	/// <summary>
	/// Lock overlays in level order: element i covers level i+1 and is hidden once Unlocked reaches
	/// i+1. Start reads indices 0 to 18, so the array needs at least 19 entries.
	/// </summary>
	[SerializeField]
	GameObject[] LockedeBtn;
	// Use this for initialization
	void Start () { 
		loadingpanle.SetActive (false);
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install hides no overlays.
		// For example, Unlocked = 3 passes the first three checks and hides LockedeBtn[0], [1] and
		// [2]; 19 or more hides all nineteen.
		if (PlayerPrefs.GetInt ("Unlocked") >= 1)
		LockedeBtn[0].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 2)
		LockedeBtn[1].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 3)
		LockedeBtn[2].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 4)
		LockedeBtn[3].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 5)
		LockedeBtn[4].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 6)
		LockedeBtn[5].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 7)
		LockedeBtn[6].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 8)
		LockedeBtn[7].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 9)
		LockedeBtn[8].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 10)
		LockedeBtn[9].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 11)
		LockedeBtn[10].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 12)
		LockedeBtn[11].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 13)
		LockedeBtn[12].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 14)
		LockedeBtn[13].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 15)
		LockedeBtn[14].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 16)
		LockedeBtn[15].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 17)
		LockedeBtn[16].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 18)
		LockedeBtn[17].SetActive(false);
		if (PlayerPrefs.GetInt ("Unlocked") >= 19)
		LockedeBtn[18].SetActive(false);

		
	}

	void Awake()
	{
		// Awake runs before Start, so Instance is already set when other scripts in the scene run
		// their Start methods.
		instance = this;
		
	}
	public static Levelsslection Instance
	{
		get { return instance; }
	}
	/// <summary>
	/// Takes the button's level number as text; only "1" to "20" match, and each case runs the same
	/// steps with its own number. Any other string matches nothing and leaves the screen and
	/// LevelSelected unchanged.
	/// </summary>
	public void ButtonClick(string btnname)
	{
	
			if (btnname == "1")
			{
				LevelSelected = 1;
				// LevelSelected is assigned before the scene load so the next scene reads the new
				// value.
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "2")
			{
				LevelSelected = 2;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "3")
			{
				LevelSelected = 3;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "4")
			{
				LevelSelected = 4;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "5")
			{
				print (btnname);
				LevelSelected = 5;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "6")
			{
				LevelSelected = 6;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "7")
			{
				LevelSelected = 7;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "8")
			{
				LevelSelected = 8;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "9")
			{
				LevelSelected = 9;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "10")
			{
				LevelSelected = 10;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "11")
			{
				LevelSelected = 11;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "12")
			{
				LevelSelected = 12;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "13")
			{
				LevelSelected = 13;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "14")
			{
				LevelSelected = 14;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "15")
			{
				LevelSelected = 15;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "16")
			{
				LevelSelected = 16;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "17")
			{
				LevelSelected = 17;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "18")
			{
				LevelSelected = 18;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "19")
			{
				LevelSelected = 19;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}
			if (btnname == "20")
			{
				LevelSelected = 20;
				loadingpanle.SetActive (true);
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(3);
			}



	}
	public void bckbtnlvl()
	{
		AdsManager.Instance.ShowInterstitial();
		Application.LoadLevel (1);
		// Time.timeScale is global and persists across scenes, so it is reset to 1 in case this
		// screen was reached while paused or slowed.
		Time.timeScale =1;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
