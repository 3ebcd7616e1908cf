/*
 * Chases the player once it comes near, turning to face it and stepping toward it on each axis.
 * The animator's hasTarget flag mirrors the chase state.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public float Speed;
	
	[Range(0.1f, 8)]
	public float DetectionRadius = 2;
	
	private Vector2 m_velocity = new Vector2();
	private Vector2 m_accelration = new Vector2();

	public Transform PlayerTransform;
	public bool hasTarget;
	
	// Use this for initialization
	void Awake () {
		
		PlayerTransform = GameObject.FindWithTag("Player").transform;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (hasTarget){
			if (PlayerTransform)
			{
				Vector3 direction = PlayerTransform.position - transform.position;
				// Passing Vector3.forward as the forward axis makes the transform's up axis point
				// at the player.
				Quaternion Rotations = Quaternion.LookRotation(Vector3.forward, direction);
				Rotations.x = 0;
				Rotations.y = 0;

				transform.rotation = Rotations;
			}
		}

		// The animator receives hasTarget before the distance check below updates it, so it
		// reflects the previous frame's state.
		if (hasTarget){
			GetComponent<Animator>().SetBool("hasTarget", true);
		}
		else{
			GetComponent<Animator>().SetBool("hasTarget", false);
		}
		
		
		if(PlayerTransform)
		{
			float distance = Vector3.Distance(PlayerTransform.position, gameObject.transform.position);

			// The gap between the two thresholds gives hysteresis: with radius 2, the enemy starts
			// chasing inside 2 units and gives up only beyond 4.
			if (distance < DetectionRadius)
			{
				hasTarget = true;
			}
			if (distance > DetectionRadius * 2)
			{
				hasTarget = false;
			}

			if (hasTarget)
			{
				Vector2 position = transform.position;
				// Each axis moves by the full Speed every frame unless the gap on that axis is
				// within 0.1.
				if (PlayerTransform.transform.position.x - position.x > .1)
					position.x += Speed;
				if (PlayerTransform.transform.position.x - position.x < -.1)
					position.x += Speed * -1;
				if (PlayerTransform.transform.position.y - position.y > .1)
					position.y += Speed;
				if (PlayerTransform.transform.position.y - position.y < -.1)
					position.y += Speed * -1;

				transform.position = position;
			}
		}
		
	}
}
