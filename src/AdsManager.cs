using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Wakes in the preload scene, lives on through every later load and hands the game's ad requests on to
/// the ad service.
/// </summary>
public class AdsManager : MonoBehaviour {

	private static AdsManager instance;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	// Nothing else leaves the preload scene: once set up, it opens the main menu.
	void Start () {
		Application.LoadLevel (1);
	}

	public static AdsManager Instance
	{
		get { return instance; }
	}

	public void ShowBannerAtTop()
	{
		Advertisement.ShowBanner ("top");
	}

	public void HideBanner()
	{
		Advertisement.HideBanner ();
	}

	public void ShowInterstitial()
	{
		Advertisement.Show ("interstitial");
	}

	public void ShowUnityAdd()
	{
		Advertisement.Show ("video");
	}
}
