/*
 * Tracks the player's level progress and shows prompts when the player touches named objects.
 * Start resets the shared button count and the key, lock and texts. Each frame, Update hides Exit
 * once enough buttons are pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerUIManager : MonoBehaviour {

	private BoxCollider2D BC2D;
	public GameObject DoorLock, Key;
	public GameObject Exit;

	public Text DoorText;
	public Text ExitText;
	public Text WinText;

	[Range(0, 10)]
	public int ButtonGoal;
	
	// Use this for initialization
	void Start () {

		BC2D = GetComponent<BoxCollider2D>();
		Player.buttonScore = 0;
		Key.SetActive(true);
		DoorLock.SetActive(true);
		DoorText.gameObject.SetActive(false);
		ExitText.gameObject.SetActive(false);
		WinText.gameObject.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
		// With a ButtonGoal of 3, Exit stays active until the third button press, then it is
		// deactivated.
		if (Player.buttonScore >= ButtonGoal)
		{
			Exit.SetActive(false);
			
		}
		else
		Exit.SetActive(true);
	}

	void OnTriggerEnter2D (Collider2D Other){

		
		// Enemies are matched by tag, but every other object here is matched by its GameObject
		// name.
		if(Other.gameObject.tag == "Enemy"){
			
			
			// Touching an enemy reloads the current scene, and Start then resets the button count.
			Application.LoadLevel(Application.loadedLevel);
		}

		if (Other.gameObject.name == "Door"){

			Debug.Log("Hello");
			DoorText.gameObject.SetActive(true);
			
		}
		
		if (Other.gameObject.name == "Exit"){

			Debug.Log("Hello");
			ExitText.gameObject.SetActive(true);
			
		}
		if (Other.gameObject.name == "Win"){

			Debug.Log("Hello");
			WinText.gameObject.SetActive(true);
			
		}

		if (Other.gameObject.name == "Key"){

			
			// Picking up the key hides it and removes the door lock in one step.
			Key.SetActive(false);
			DoorLock.SetActive(false);
			
		}
	
	}
		/// <summary>
		/// Only the door and exit prompts are hidden on leaving, so the win text stays shown.
		/// </summary>
		void OnTriggerExit2D (Collider2D Other){

		if (Other.gameObject.name == "Door"){
			Debug.Log("Byyyye");
			DoorText.gameObject.SetActive (false);

		}
		if (Other.gameObject.name == "Exit"){

			Debug.Log("Byyyye");
			ExitText.gameObject.SetActive(false);

		}
	}
}
