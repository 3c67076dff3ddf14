/*
 * Moves the player sideways from the horizontal axis and jumps through the Rigidbody2D. isFalling
 * is set on each jump and cleared by a delayed reset during contact, and it blocks repeat jumps
 * until then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playerMovement : MonoBehaviour
{
	public float moveSpeed;
	public float jumpSpeed;
	public float jumpRefreshThreshold;

	public AudioSource jumpSound;

	Rigidbody2D playerRigidBody;
	private bool isFalling;

	// Use this for initialization
	void Start()
	{
		playerRigidBody = GetComponent<Rigidbody2D>();
		jumpSound = GetComponent<AudioSource>();
	}

	void FixedUpdate ()
	{        
		float h = Input.GetAxis ("Horizontal");
		// Both branches step along positive local x, because Translate works in local space and so
		// moves left once the object is turned 180 degrees about y.
		if (h > 0) {
			transform.Translate (moveSpeed * Time.deltaTime, 0f, 0f);
		} else if (h < 0) {
			transform.Translate (moveSpeed * Time.deltaTime, 0f, 0f);
		}
	}

		void Update()
	{
		bool jumpButton = Input.GetButton("Jump");
		if (jumpButton && !isFalling)
		{
			if (Mathf.Abs(playerRigidBody.velocity.y) < jumpRefreshThreshold)
			{
				jump();
			}
		}
	}

	void jump()
	{
		playerRigidBody.velocity = new Vector2(0f, jumpSpeed);
		isFalling = true;
		// Resets started while on the ground would otherwise clear isFalling mid-air.
		StopCoroutine("jumpReset");
		jumpSound.Play(); 
	}

	void OnCollisionStay2D()
	{
		// Runs on every physics step while touching anything, so several resets can be pending;
		// each clears isFalling 0.5 s after it starts.
		if (playerRigidBody.velocity.y < Mathf.Abs(jumpRefreshThreshold))
		{
			StartCoroutine("jumpReset");
		}
	}

	IEnumerator jumpReset()
	{
		yield return new WaitForSeconds(0.5f);
		isFalling = false;
	}

}
