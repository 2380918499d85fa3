using UnityEngine;

public class PauseMenu : MonoBehaviour {

	// Turns the menu off so that play and sound go on, as Gamemanagermain.onresume does.
	public void MenuOff()
	{
		gameObject.SetActive (false);
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}
}
