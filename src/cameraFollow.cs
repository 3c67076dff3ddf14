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
		transform.position = new Vector3(1,0,0)*(myPlay.position.x + myPos.x) + 
			new Vector3(0,1,0)*(myPlay.position.y + myPos.y) +
			new Vector3(0,0,-15);
	}
}
