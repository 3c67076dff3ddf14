/*
 * Damages any animated object that enters this trigger. Its Animator "human" flag and its own tag
 * decide whether the hit counts, and a hit sets the static playerStats.immune and starts that
 * object's takeDamage coroutine, which clears the flag later.
 */
using UnityEngine;

public class EMFTrigger : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.GetComponent<Animator>() == null)
		{
			return;
		}
		bool isHuman = other.GetComponent<Animator>().GetBool("human");
		if (!playerStats.immune && isHuman && other.gameObject.tag == "HumanDamage")
		{
			playerStats.immune = true;
			other.GetComponent<playerStats>().StartCoroutine("takeDamage");
		}
		else if (!playerStats.immune && (!isHuman && other.gameObject.tag == "RobotDamage"))
		{
			playerStats.immune = true;
			other.GetComponent<playerStats>().StartCoroutine("takeDamage");

		}
		else if (!playerStats.immune && other.gameObject.tag == "AllDamage")
		{
			playerStats.immune = true;
			other.GetComponent<playerStats>().StartCoroutine("takeDamage");
		}
	}
}
