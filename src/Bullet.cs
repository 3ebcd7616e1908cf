/*
 * Flies along the player's facing and destroys itself on touching a wall or enemy, or once its
 * lifetime runs out.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	float BulletTime = 0;
	[Range(0, 30)]

	public float LifeTime;
	public GameObject player;
		
	void Start () {
		
		player = GameObject.FindWithTag("Player");
		transform.rotation = player.transform.rotation;
			
	}
	
		void Update () {
			
		// The timer runs at double speed, so a LifeTime of 3 destroys the bullet after 1.5
		// seconds.
		BulletTime += Time.deltaTime * 2f;
		
		if (BulletTime > LifeTime){
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.tag == "Wall")
		{
			Destroy(gameObject);

		}
		
		if (col.tag == "Enemy")
		{
			Destroy(gameObject);

		}
	}
}
