/*
 * Fires the Enter and Exit animator triggers when an object named Player overlaps the roof or
 * leaves it.
 */
using UnityEngine;

public class RoofScript : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D Other)
	{
		if (Other.gameObject.name == "Player"){

			Debug.Log("Hello");
			GetComponent<Animator>().SetTrigger("Enter");
		}
	}

	void OnTriggerExit2D (Collider2D Other)
	{
		if (Other.gameObject.name == "Player"){

			Debug.Log("Byyyye");
			GetComponent<Animator>().SetTrigger("Exit");
		}
	}
}
