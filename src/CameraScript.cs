/*
 * Follows the target tagged CamTarget with damped motion, leading it horizontally in the direction
 * it is moving. Awake finds the target before Start reads its position, and Update looks the
 * target up again if it is lost.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	public Transform target;
	public float damping = 1;
	public float lookAheadFactor = 3;
	public float lookAheadReturnSpeed = 0.5f;
	public float lookAheadMoveThreshold = 0.1f;
	
	private float offsetZ;
	private Vector3 lastTargetPosition;
	private Vector3 currentVelocity;
	private Vector3 lookAheadPos;
	
	// Use this for initialization
	void Start () {

		lastTargetPosition = target.position;
		// Keeps the camera's starting depth relative to the target, so the follow position never
		// collapses onto the target's plane.
		offsetZ = (transform.position - target.position).z;
		transform.parent = null;
		
		
	}
	void Awake()
	{
		target = GameObject.FindWithTag("CamTarget").transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!target)
	 	{
       		target = GameObject.FindWithTag("CamTarget").transform;
   		}
		// only update lookahead pos if accelerating or changed direction
		float xMoveDelta = (target.position - lastTargetPosition).x;

		// With the default threshold of 0.1, a target moving 0.3 along x in a frame sets the
		// look-ahead to 3 units that way, while slower frames let it drift back toward zero.
		bool updateLookAheadTarget = Mathf.Abs(xMoveDelta) > lookAheadMoveThreshold;

		if (updateLookAheadTarget)
		{
			lookAheadPos = lookAheadFactor * Vector3.right * Mathf.Sign(xMoveDelta);
		}
		else
		{
			lookAheadPos = Vector3.MoveTowards (lookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed);
		}

		Vector3 aheadTargetPos = target.position + lookAheadPos + Vector3.forward * offsetZ;
		Vector3 newPos = Vector3.SmoothDamp(transform.position, aheadTargetPos, ref currentVelocity, damping);
		
		transform.position = newPos;

		lastTargetPosition = target.position;
	}

	void OnLevelWasLoaded(int level)
	{
		
	}
}
