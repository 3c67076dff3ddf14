using UnityEngine;

public class playerDirection : MonoBehaviour
{
	float lockPos;
	// Use this for initialization
	void Start()
	{
		lockPos = 0;
	}

	// Update is called once per frame
	void Update()
	{
		var move = Input.GetAxis("Horizontal");
		// Zero input leaves the rotation alone, so the last facing is kept.
		if (move < 0) //move left
		{
			transform.localRotation = Quaternion.Euler (0, 180f, 0);
		}
		else if (move > 0) //move right
		{
			transform.localRotation = Quaternion.Euler (0, 0, 0);
		}

		// Z is forced back to lockPos every frame so the sprite always stays upright.
		transform.rotation = Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, lockPos);

	}
}
