using UnityEngine;

public class endLevelDoor : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Any collider entering ends the game. No tag is checked.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		Application.Quit();
		print("You win :D!!!");
	}
}
