using UnityEngine;

public class cameraFollow : MonoBehaviour
{
	public Vector3 myPos;
	public Transform myPlay;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Only x and y follow myPos. Z is fixed at -15 and myPos.z is ignored.
		transform.position = Vector3.right*(myPlay.position.x + myPos.x) + 
			Vector3.up*(myPlay.position.y + myPos.y) +
			new Vector3(0,0,-15);
	}
}
