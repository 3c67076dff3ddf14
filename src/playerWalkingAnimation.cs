using UnityEngine;

public class playerWalkingAnimation : MonoBehaviour
{
	Animator anim;
	public playerStats stats;

	// Use this for initialization
	void Start()
	{
		anim = GetComponent<Animator>();
	}

	// GetButtonDown holds for one frame, so it is read once a frame here, not per fixed step.
	void Update()
	{
		var move = Input.GetAxis("Horizontal");
		bool morph = Input.GetButtonDown("Fire2");

		if (move != 0)
		{
			anim.SetBool("walking", true);
		}
		else
		{
			anim.SetBool("walking", false);
		}
		if (morph)
		{
			// The Animator's "human" bool is the form state that the damage checks read. Gravity
			// is updated to match.
			bool human = !anim.GetBool("human");
			anim.SetBool("human", human);
			stats = GetComponent<playerStats>();
			stats.morphPlayer(human);
		}
	}
}
