/*
 * Moves the platform back and forth along its local x axis, between its start position and a point
 * xTransform beyond it.
 */
using UnityEngine;

public class movingPlatformX : MonoBehaviour
{
	public float xTransform;
	public float speed;
	Vector3 startPos;

	float direction;

	// Use this for initialization
	void Start ()
	{
		startPos = gameObject.transform.position;
		direction = 1f;
	}
	
	void FixedUpdate ()
	{
		if (transform.position.x < startPos.x || transform.position.y < startPos.y)
		{
			direction = 1;
		}
		else if (transform.position.x > (startPos.x + xTransform) || transform.position.y > (startPos.y + xTransform) )
		{
			direction = -1;
		}       
		transform.Translate(Vector3.right * direction * speed * Time.deltaTime);
	}
}
