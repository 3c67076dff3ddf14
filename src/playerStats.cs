/*
 * Tracks player health, ends the game at zero health or after a fall below y -50, and handles
 * damage. A matching trigger sets the static immune flag, which EMFTrigger shares, and takeDamage
 * removes one health point, blinks the renderer, then clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playerStats : MonoBehaviour
{
	public int playerHealth;
	public float humanGravity;
	public float robotGravity;
	public static bool immune;
	Renderer rend;
	Rigidbody2D body;

	// Use this for initialization
	void Start()
	{
		rend = GetComponent<Renderer>();
		immune = false;
	}

	// Update is called once per frame
	void Update()
	{
		if (playerHealth == 0)
		{
			endGame();
		}
		if (transform.position.y < -50)
		{
			endGame();
		}
	}

	void endGame()
	{
		Application.Quit();
		print("End game");
	}

	IEnumerator takeDamage()
	{
		playerHealth -= 1;
		// Five cycles of 0.1 s hidden and 0.3 s shown give about 2 s of immunity.
		for (int i = 0; i < 5; i++)
		{
			rend.enabled = false;
			yield return new WaitForSeconds(0.1f);
			rend.enabled = true;
			yield return new WaitForSeconds(0.3f);
		}
		immune = false;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// The human flag comes from this object's Animator, which playerWalkingAnimation toggles
		// with Fire2.
		bool isHuman = GetComponent<Animator>().GetBool("human");
		if (!immune && isHuman && other.gameObject.tag == "HumanDamage")
		{
			immune = true;
			StartCoroutine("takeDamage");
		}
		else if (!immune && (!isHuman && other.gameObject.tag == "RobotDamage"))
		{
			immune = true;
			StartCoroutine("takeDamage");

		}
		else if (!immune && other.gameObject.tag == "AllDamage")
		{
			immune = true;
			StartCoroutine("takeDamage");
		}
	}

	public void morphPlayer(bool human)
	{
		body = GetComponent<Rigidbody2D>();
		if (human)
		{
			body.gravityScale = humanGravity;
		}
		else
		{
			body.gravityScale = robotGravity;
		}
	}
}
