// Plays the Unity engine's part: builds a level out of the scripts as an inspector would, feeds
// them the input read from standard input frame by frame and prints what happens.
using System;
using System.Linq;
using UnityEngine;

public class Program
{
	/// <summary>
	/// Set only by the Application.quitting handler. Both loops check it, so a quit raised partway
	/// through a line stops the rest of that line's frames and skips its status print.
	/// </summary>
	static bool quit;

	/// <summary>
	/// A static constructor runs once per process, so the handler is subscribed once even when the
	/// tests call Main many times. Main resets the flag itself.
	/// </summary>
	static Program()
	{
		Application.quitting += () => quit = true;
	}

	public static void Main()
	{
		quit = false;
		// Time.time is static and keeps its value from earlier runs, so each run starts its clock
		// at zero.
		Time.time = 0;
		var player = Make("player", "Player");
		var body = player.AddComponent<Rigidbody2D>();
		var anim = player.AddComponent<Animator>();
		anim.SetBool("human", true);
		player.AddComponent<Renderer>();
		var sound = player.AddComponent<AudioSource>();
		var stats = player.AddComponent<playerStats>();
		stats.playerHealth = 3;
		stats.humanGravity = 1;
		stats.robotGravity = 3;
		var movement = player.AddComponent<playerMovement>();
		movement.moveSpeed = 5;
		movement.jumpSpeed = 8;
		movement.jumpRefreshThreshold = 0.1f;
		player.AddComponent<playerDirection>();
		player.AddComponent<playerWalkingAnimation>();

		var camera = new GameObject("camera");
		var follow = camera.AddComponent<cameraFollow>();
		follow.myPlay = player.transform;
		follow.myPos = new Vector3(0, 2, 0);
		var background = new GameObject("background");
		var parallax = background.AddComponent<parallaxScrolling>();
		parallax.player = player;
		parallax.scrollSpeed = 0.5f;
		var platform = new GameObject("platform");
		platform.transform.position = new Vector3(10, 0, 0);
		var platformX = platform.AddComponent<movingPlatformX>();
		platformX.xTransform = 4;
		platformX.speed = 2;
		var lift = new GameObject("lift");
		lift.transform.position = new Vector3(20, 0, 0);
		var platformY = lift.AddComponent<movingPlatformY>();
		platformY.yTransform = 3;
		platformY.speed = 1;
		var emf = Make("emf", "RobotDamage");
		emf.AddComponent<EMFTrigger>();
		var door = Make("door", null);
		door.AddComponent<endLevelDoor>();
		// Every frame, messages reach the objects in this array order, so the player's scripts run
		// before those of the camera, background, platforms and hazards.
		var objects = new[] { player, camera, background, platform, lift, Make("spikes", "AllDamage"), Make("laser", "HumanDamage"), emf, door };
		Send(objects, "Start");

		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
			// A leading integer repeats the line for that many frames; otherwise the line runs for
			// one frame. "10 right" gives ten frames, while "jump" or an empty line gives one. A
			// bare number gives that many frames with no input.
			int frames = words.Count > 0 && int.TryParse(words[0], out int count) ? count : 1;
			for (int frame = 0; frame < frames && !quit; frame++)
			{
				Input.axes["Horizontal"] = words.Contains("right") ? 1 : words.Contains("left") ? -1 : 0;
				// Buttons are rebuilt every frame. "jump" is held on every frame of its line, but
				// "morph" presses Fire2 only on the first frame.
				Input.buttons.Clear();
				Input.buttonsDown.Clear();
				if (words.Contains("jump"))
				{
					Input.buttons.Add("Jump");
				}
				if (frame == 0 && words.Contains("morph"))
				{
					Input.buttonsDown.Add("Fire2");
				}
				Send(objects, "FixedUpdate");

				// The host integrates gravity here. With gravityScale 1, the first frame from rest
				// gives a velocity of -0.1962 and a drop of about 0.0039.
				body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
				player.transform.position.y += body.velocity.y * Time.deltaTime;
				// The floor is y = 0, and it catches the player only while the player is falling.
				// The word "gap" removes the floor for that line, so the player keeps falling.
				// Landing zeroes the velocity and reports the contact through OnCollisionStay2D.
				if (player.transform.position.y <= 0 && body.velocity.y <= 0 && !words.Contains("gap"))
				{
					player.transform.position.y = 0;
					body.velocity = new Vector2(0, 0);
					player.SendMessage("OnCollisionStay2D");
				}
				if (frame == 0 && words.Contains("touch"))
				{
					// The word after "touch" names the object. A missing word or an unknown name
					// throws. The contact happens on the line's first frame only, and each side
					// receives the other's collider.
					var other = objects.First(o => o.name == words[words.IndexOf("touch") + 1]);
					player.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
					other.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
				}
				// Update runs after the physics step. The clock then advances before coroutines
				// run, so a wait that comes due at the new time resumes in this same frame.
				Send(objects, "Update");
				Time.time += Time.deltaTime;
				Send(objects, "RunCoroutines");
			}
			if (!quit)
			{
				Console.WriteLine($"t {Time.time:0.00} player {Position(player)} facing {player.transform.rotation.eulerAngles.y} {(anim.GetBool("human") ? "human" : "robot")} gravity {body.gravityScale} walking {anim.GetBool("walking")} sound {sound.isPlaying} health {stats.playerHealth} immune {playerStats.immune} camera {Position(camera)} background {Position(background)} platform {Position(platform)} lift {Position(lift)}");
			}
		}
	}

	static GameObject Make(string name, string tag)
	{
		// A null tag is accepted, as the door uses one.
		var made = new GameObject(name) { tag = tag };
		made.AddComponent<Collider2D>();
		return made;
	}

	static void Send(GameObject[] objects, string methodName)
	{
		foreach (var o in objects)
		{
			o.SendMessage(methodName);
		}
	}

	static string Position(GameObject o)
	{
		var p = o.transform.position;
		return $"({p.x:0.00}, {p.y:0.00}, {p.z:0.00})";
	}
}
