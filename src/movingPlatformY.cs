/*
 * Moves the platform back and forth along its local y axis, between its start position and a point
 * yTransform beyond it.
 */
using UnityEngine; 

public class movingPlatformY : MonoBehaviour
{
	public float yTransform;
	public float speed;
	Vector3 startPos;

	float direction;

	// Use this for initialization 
	void Start()
	{
		startPos = gameObject.transform.position;  
		direction = 1f; 
	}

	void FixedUpdate()
	{
		if (transform.position.y < startPos.y || transform.position.x < startPos.x)
		{
			direction = 1;
		}
		else if (transform.position.y > (startPos.y + yTransform) || transform.position.x > (startPos.x + yTransform))
		{
			direction = -1;
		}
		transform.Translate(Vector3.up * direction * speed * Time.deltaTime);
	}
}
