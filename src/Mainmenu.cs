/*
 * Runs the main menu: buttons load scenes by build index. Escape toggles a quit-confirmation
 * panel, which mutes audio, hides gameoneadd and requests an ad while it is open.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Mainmenu : MonoBehaviour {
	public GameObject next, back, quitpanel;
	public int airplaneCounter;
	public GameObject gameoneadd;
	public GameObject[] Airplanes;

	public void OnPlay()
	{
		Application.LoadLevel (2);

	}

	public void OnBack()
	{
		AdsManager.Instance.ShowUnityAdd ();
		Application.LoadLevel (1);
	}

	public void OnNext()
	{
		Application.LoadLevel (3);
	}

	public void purchased()
	{
	}

	public void onyes()
	{
		Application.Quit ();
	}

	public void onno()
	{
		// Same restore steps as closing the panel with Escape in Update.
		quitpanel.SetActive (false);
		Time.timeScale = 1;
		gameoneadd.SetActive (true);
		AudioListener.volume = 1.0f;
	}

	public void onrateus()
	{
		
	}

	public void gametourest()
	{
	}

	public void gametruckcar()
	{
	}

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
	
	// Update is called once per frame
	void Update () {

		// The panel's activeSelf picks the branch, so each Escape press either opens or closes the
		// panel, never both.
		if (Input.GetKeyDown (KeyCode.Escape) && ! quitpanel.activeSelf) 
		{
			quitpanel.SetActive(true);
			gameoneadd.SetActive(false);
			AudioListener.volume = 0.0f;
			AdsManager.Instance.ShowUnityAdd();

		}
		else if (Input.GetKeyDown (KeyCode.Escape) && quitpanel.activeSelf) {
			
			quitpanel.SetActive(false);
			gameoneadd.SetActive(true);
			Time.timeScale = 1;
			AudioListener.volume = 1.0f;
		}

	}
}
