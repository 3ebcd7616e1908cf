/*
 * Loads scene 1 or quits the application from menu buttons.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

	public void PlayButton()
	{
		Application.LoadLevel(1);
	}

	public void ExitButton()
	{
		Application.Quit();
	}	

}
