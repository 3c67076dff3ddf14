/*
 * Moves this background by scrollSpeed times the player's displacement over each physics step.
 */
using UnityEngine;

public class parallaxScrolling : MonoBehaviour
{
	public float scrollSpeed;
	public GameObject player;

	Vector3 lastPlayerPos;
	// Use this for initialization
	void Start ()
	{
		lastPlayerPos = player.transform.position;
	}
	
	void FixedUpdate ()
	{
		Vector3 playerPos = player.transform.position;
		Vector3 travelDist = playerPos - lastPlayerPos;
		// Vertical travel is weighted by 1.4, so a (1, 1) player step with scrollSpeed 0.5 moves
		// the layer by (0.5, 0.7).
		travelDist.y = travelDist.y * 1.4f;
		transform.position += scrollSpeed * travelDist;
		lastPlayerPos = playerPos;
	}
}
