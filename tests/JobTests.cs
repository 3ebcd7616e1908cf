/*
 * Checks the gameplay scripts through the same host the console uses: each test drives
 * Example.Play with typed input lines, then reads positions, visibility and Animator state back
 * from Engine.All. xUnit builds a new JobTests for each test. Because the engine's lists and
 * counters are static and would otherwise carry over, the constructor first resets
 * Player.buttonScore, reloads level 1 and runs one frame. Put moves an object and then plays one
 * empty frame, which is the frame where the engine compares overlaps and sends the trigger enter
 * and exit messages.
 */
using UnityEngine;
using Xunit;
using static Example;
using static Xunit.Assert;

public class JobTests
{
	public JobTests() { Player.buttonScore = 0; Open(1); Run(1); }

	static GameObject G(string name) => Engine.All.Find(g => g.name == name);
	static Vector3 At(string name) => G(name).transform.position;
	/// <summary>
	/// Gives false rather than throwing when no object of that name exists, since a null result
	/// compares unequal to true.
	/// </summary>
	static bool Shown(string name) => G(name)?.activeSelf == true;
	static Animator Animator(string name) => G(name).GetComponent<Animator>();

	static void Run(int frames, string line = "") { while (frames-- > 0) Play(line); }
	static void Put(float x, float y, string name = "Player") { G(name).transform.position = new(x, y); Play(""); }

	[Fact]
	public void MenuJob()
	{
		Open(0);
		Play("ExitButton PlayButton");
		True(Application.quit && Application.loadedLevel == 1);
	}

	[Fact]
	public void PlayerJob()
	{
		var walking = Animator("Player").bools;
		Run(20, "0 1 9999 300");
		True(At("Player").x > 1 && walking["isWalking"]);
		Play("escape");
		False(walking["isWalking"]);
		Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void CameraJob()
	{
		Run(60, "1 0 0 9999");
		True(At("MainCamera").x < At("Player").x);
		Run(150);
		True(At("MainCamera").x > At("Player").x + 1 && At("MainCamera").z == -10);
		Run(600);
		// Precision 1 makes xUnit round both values to one decimal place before comparing them.
		Equal(At("Player").x, At("MainCamera").x, 1);
	}

	[Fact]
	public void EnemyJob()
	{
		Put(0, -8);
		Put(0, -5);
		True(Animator("Enemy").bools["hasTarget"]);
		Equal(.19, G("Enemy").transform.rotation.z, 2);
		Put(0, 0);
		Equal(-9.9, At("Enemy").y, 3);
	}

	[Fact]
	public void ButtonsJob()
	{
		Put(3, 0);
		Contains("Pressed", Animator("Button1").triggers);
		True(Shown("Exit"));
		Put(-3, 0);
		Put(3, 0);
		Equal(2, Player.buttonScore);
		False(Shown("Exit"));
	}

	[Fact]
	public void LevelProgressJob()
	{
		Put(0, -3);
		True(Shown("DoorText") && !Shown("ExitText") && !Shown("WinText"));
		Put(6, 0);
		True(Shown("ExitText") && !Shown("DoorText"));
		Put(8, 0);
		True(Shown("WinText") && !Shown("ExitText"));
		Put(0, 3);
		True(Shown("WinText") && !Shown("Key") && !Shown("DoorLock"));
		Put(3, 0);
		Put(2, -10);
		Play("");
		True(Shown("Key") && Player.buttonScore == 0);
	}

	[Fact]
	public void BulletsJob()
	{
		False(Shown("Bullet-3"));
		Equal(G("Player").transform.rotation, G("Bullet3").transform.rotation);
		Run(48);
		True(Shown("Bullet3"));
		Run(2);
		False(Shown("Bullet3"));
		Open(1);
		Put(3, 5, "Enemy");
		False(Shown("Bullet3"));
	}

	[Fact]
	public void RoofsJob()
	{
		var roof = Animator("Roof").triggers;
		Put(-6, 0, "Enemy");
		Empty(roof);
		Put(2, -10, "Enemy");
		Empty(roof);
		Put(-6, 0);
		Equal(["Enter"], roof);
		Put(0, 0);
		Equal(["Exit"], roof);
	}
}
