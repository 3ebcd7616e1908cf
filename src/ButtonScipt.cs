using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]

public class ButtonScipt : MonoBehaviour {

	private BoxCollider2D BC2D;
	
	// Use this for initialization
	void Awake () {
		BC2D = GetComponent<BoxCollider2D>();
		// Needs a trigger for OnTriggerEnter2D to fire.
		BC2D.isTrigger = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Player")
		{
			GetComponent<Animator>().SetTrigger("Pressed");
			Player.buttonScore++;
			// Disabled so each button counts only once.
			BC2D.enabled = false;

		}
	}
}
