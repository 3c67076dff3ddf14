/*
 * Runs Program.Main on scripted console input and checks its printed status lines; it also builds
 * a few objects by hand and sends their messages directly. Each input string is one line for the
 * host: an optional frame count, then words such as right, left, jump, morph, gap, or touch
 * followed by an object name. Time, Input and playerStats.immune are static and shared across
 * runs. Main resets only the clock and its quit flag.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// The trailing newline lets ReadLine return every line and then null, which ends Main. Empty
	/// output entries are dropped, so only printed lines count.
	/// </summary>
	static string[] Run(params string[] lines)
	{
		var output = new StringWriter();
		Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
		Console.SetOut(output);
		Program.Main();
		return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void WalkingMovesAndTurnsThePlayer()
	{
		var lines = Run("10 right", "10 left", "");
		Assert.Contains("player (1.00, 0.00, 0.00) facing 0 human gravity 1 walking True", lines[0]);
		Assert.Contains("player (0.20, 0.00, 0.00) facing 180 human gravity 1 walking True", lines[1]);
		// The empty input line runs one frame with no input.
		Assert.Contains("player (0.20, 0.00, 0.00) facing 180 human gravity 1 walking False", lines[2]);
	}

	[Fact]
	public void JumpRisesPlaysTheSoundAndRefreshesAfterLanding()
	{
		// Each "120" line is 120 idle frames, or 2.4 seconds on the clock, and lets the player
		// land before the next jump.
		var lines = Run("2 jump", "120", "2 jump", "120", "45 jump");
		Assert.Contains("player (0.00, 0.16, 0.00)", lines[0]);
		Assert.Contains("sound True", lines[0]);
		Assert.Contains("player (0.00, 0.00, 0.00)", lines[1]);
		Assert.Contains("player (0.00, 0.16, 0.00)", lines[2]);
		Assert.Contains("player (0.00, 3.16, 0.00)", lines[4]);
	}

	[Fact]
	public void MorphSwitchesFormAndGravity()
	{
		var lines = Run("morph", "morph");
		Assert.Contains("robot gravity 3", lines[0]);
		Assert.Contains("human gravity 1", lines[1]);

		var player = new GameObject("player");
		player.AddComponent<Rigidbody2D>();
		var anim = player.AddComponent<Animator>();
		player.AddComponent<playerStats>().playerHealth = 3;
		player.AddComponent<playerWalkingAnimation>();
		player.SendMessage("Start");
		// Input is static, so Fire2 is cleared after the two FixedUpdate calls to keep it from
		// reaching later tests.
		Input.buttonsDown.Add("Fire2");
		player.SendMessage("FixedUpdate");
		player.SendMessage("FixedUpdate");
		player.SendMessage("Update");
		Input.buttonsDown.Clear();
		Assert.True(anim.GetBool("human"));
	}

	[Fact]
	public void DamageDependsOnFormWithTwoSecondsOfImmunityUntilHealthEndsTheGame()
	{
		// Each "110" line is 2.2 seconds of idle frames. "touch spikes" at index 8 ends the game,
		// so neither it nor the last empty line prints a status line.
		var lines = Run("touch emf", "touch laser", "touch spikes", "110", "morph", "touch laser", "touch emf", "110", "touch spikes", "");
		Assert.Contains("health 3 immune False", lines[0]);
		Assert.Contains("health 2 immune True", lines[1]);
		Assert.Contains("health 2 immune True", lines[2]);
		Assert.Contains("health 2 immune False", lines[3]);
		Assert.Contains("health 2 immune False", lines[5]);
		Assert.Contains("health 1 immune True", lines[6]);
		Assert.Equal(new[] { "End game" }, lines[8..]);
	}

	[Fact]
	public void FallingThroughAGapEndsTheGame()
	{
		// 200 frames are four seconds of falling with no floor.
		Assert.Equal(new[] { "End game" }, Run("200 gap", ""));
	}

	[Fact]
	public void TheDoorWinsAndStops()
	{
		Assert.Equal(new[] { "You win :D!!!" }, Run("touch door", ""));
	}

	[Fact]
	public void CameraFollowsAboveThePlayer()
	{
		var line = Run("10 right", "5 jump")[1];
		Assert.Contains("player (1.00, 0.60, 0.00)", line);
		Assert.Contains("camera (1.00, 2.60, -15.00)", line);
	}

	[Fact]
	public void BackgroundMovesHalfThePlayersTravelAndMoreUpward()
	{
		var lines = Run("10 right", "5 jump", "");
		Assert.Contains("background (0.50, 0.00, 0.00)", lines[0]);
		Assert.Contains("player (1.00, 0.60, 0.00)", lines[1]);
		Assert.Contains("background (0.50, 0.42, 0.00)", lines[2]);
	}

	[Fact]
	public void PlatformsTurnBackAtBothEnds()
	{
		// 350 idle frames advance the clock by seven seconds.
		Assert.Contains("platform (12.24, 0.00, 0.00) lift (20.00, 0.92, 0.00)", Run("350")[0]);
	}

	/// <summary>
	/// Builds a small player tagged RobotDamage in the given form, with no Rigidbody2D or
	/// AudioSource. The field then receives that player's collider as a trigger entry.
	/// </summary>
	static playerStats Enter(GameObject field, bool human)
	{
		var body = new GameObject("body") { tag = "RobotDamage" };
		var collider = body.AddComponent<Collider2D>();
		body.AddComponent<Animator>().SetBool("human", human);
		body.AddComponent<Renderer>();
		var stats = body.AddComponent<playerStats>();
		stats.playerHealth = 3;
		body.SendMessage("Start");
		field.SendMessage("OnTriggerEnter2D", collider);
		return stats;
	}

	[Fact]
	public void EmfFieldHurtsOnlyTheRobotForm()
	{
		var field = new GameObject("emf");
		field.AddComponent<EMFTrigger>();
		Assert.Equal(3, Enter(field, true).playerHealth);
		var robot = Enter(field, false);
		Assert.Equal(2, robot.playerHealth);
		Assert.True(playerStats.immune);
		field.SendMessage("OnTriggerEnter2D", robot.GetComponent<Collider2D>());
		Assert.Equal(2, robot.playerHealth);
		// 150 frames move the shared clock forward three seconds and run the body's coroutines on
		// each frame, so the immunity wait comes due.
		for (int frame = 0; frame < 150; frame++)
		{
			Time.time += Time.deltaTime;
			robot.gameObject.SendMessage("RunCoroutines");
		}
		Assert.False(playerStats.immune);
	}
}
