/*
 * Drives the player from input, pushing its rigidbody with axis input and turning it to face the
 * mouse. The static buttonScore counts pressed buttons and is shared with the button and UI
 * scripts.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
[RequireComponent(typeof(Rigidbody2D))]

public class Player : MonoBehaviour {
	//Script which handles the player movement

	public static int buttonScore = 0;
	
	[Range(0, 20)]
	public float Speed;
	
	[HideInInspector]
	public Rigidbody2D rb;
	
	private Vector3 moveDirection = Vector3.zero;

	// Use this for initialization
	void Start () {
		
		rb = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey("escape"))
		{
			// Returns to scene 0, the scene that holds the menu's play and exit buttons.
			Application.LoadLevel(0);
		}
		
		GetPlayerInput();
		RotateToMouse();
	}

	void GetPlayerInput()
	{
		float vertical = Input.GetAxis("Vertical");
		float horizontal = Input.GetAxis("Horizontal");

		if (vertical != 0 || horizontal != 0)
		{
			GetComponent<Animator>().SetBool("isWalking", true);
		}
		else
			GetComponent<Animator>().SetBool("isWalking", false);
		
		vertical *= Speed;
		horizontal *= Speed;
		
		// The forces are relative to the current rotation, so the vertical axis pushes toward the
		// mouse.
		rb.AddRelativeForce(Vector2.right * horizontal);
		rb.AddRelativeForce(Vector2.up * vertical);

	}
	
	void RotateToMouse()
	{
		Vector3 mouse = Input.mousePosition;
		Vector3 position = Camera.main.WorldToScreenPoint(transform.position);

		mouse.x -= position.x;
		mouse.y -= position.y;

		float angle = Mathf.Atan2(mouse.y, mouse.x) * Mathf.Rad2Deg;
		// Subtracting 90 degrees points the sprite's up axis at the mouse: a mouse directly right
		// gives an angle of 0 and a rotation of -90.
		transform.rotation = Quaternion.Euler(new Vector3(0,0, angle -90));
	}
}
