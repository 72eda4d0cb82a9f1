// One test a job: each builds the level with the example's builder and runs it as the example does.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine and Input are static, so all tests share them; each test gets a new instance, and its
/// constructor rebuilds the level.
/// </summary>
public class LevelTest {

	public LevelTest () {
		Input.axes.Clear();
		Engine.levelBuilder = Level.Build;
		Engine.LoadLevel();
		// One frame runs every script's Start before the test body, and the expected numbers below
		// count from it.
		Play("frames 1");
	}

	protected static void Play (params string[] lines) {
		foreach (string line in lines) {
			Program.Run(line);
		}
	}

	protected static GameObject Obj (string name) {
		return GameObject.Find(name);
	}

	/// <summary>
	/// Searches the named object and then its children, so "ghost" yields the Animator on
	/// ghostBody.
	/// </summary>
	protected static T Get<T> (string name) {
		return Obj(name).GetComponentInChildren<T>();
	}

	protected static Vector3 Pos (string name) {
		return Obj(name).transform.position;
	}

	/// <summary>
	/// Vector3 == counts vectors less than 1e-5 apart as equal.
	/// </summary>
	protected static void Near (Vector3 expected, Vector3 actual) {
		Assert.True(expected == actual, "expected " + expected + ", got " + actual);
	}
}

public class JobTests : LevelTest {

	[Fact]
	public void TitlesShowThenFadeFromTheFirstAxis () {
		SpriteRenderer title = Get<SpriteRenderer>("title1");
		Assert.True(title.enabled && Get<SpriteRenderer>("title2").enabled);
		Play("axis p1Vert -0.5", "frames 1", "axis p1Vert 0", "frames 99");
		// The expected alpha is 1.5 − 99 × 0.02 / 3 = 0.84, a drop of 0.02 / 3 for each of the 99
		// frames.
		Assert.Equal(1.5f - 99 * 0.02f / 3, title.color.a, 3);
		Assert.Equal(title.color.a, Get<SpriteRenderer>("title2").color.a);
		Play("frames 200");
		Assert.InRange(title.color.a, 0, 0.01f);
	}

	[Fact]
	public void WalkingPushesPastTheDeadZoneAndSwitchesTheAnimation () {
		Rigidbody2D body = Get<Rigidbody2D>("ghost");
		// An axis of 0.9 still gives no velocity, so the test expects the dead zone to lie above
		// it.
		Play("axis p2Horiz 0.9", "frames 1");
		Assert.Equal(0f, body.velocity.x);
		Play("axis p2Horiz -1", "axis p2Vert 1", "frames 1");
		// −20 / 1.619 × 0.02 ≈ −0.247 for a run speed of 20 on a diagonal input.
		Assert.Equal(-20 / 1.619f * 0.02f, body.velocity.x, 4);
		Assert.Equal(20 / 1.619f * 0.02f, body.velocity.y, 4);
		Animator anim = Get<Animator>("ghost");
		Assert.True(anim.GetBool("moveLeft"));
		Play("axis p2Horiz 0", "frames 1");
		Assert.True(anim.GetBool("idle"));
		Assert.False(anim.GetBool("moveLeft"));
		Play("axis p2Horiz -1", "axis p2Vert 0", "frames 1", "axis p2Horiz 0", "frames 1");
		Assert.False(anim.GetBool("moveLeft"));
	}

	[Fact]
	public void RowingKeepsThePressedButtonsForTheClipsImpulse () {
		// After the axes go back to 0, the row stays set.
		Play("axis p1Horiz 1", "axis p1Vert 1", "frames 1", "axis p1Horiz 0", "axis p1Vert 0", "frames 1");
		Assert.True(Get<Animator>("skeleton").GetBool("row"));
		Play("event skeletonBody DoRowImpulse");
		Vector2 velocity = Get<Rigidbody2D>("skeleton").velocity;
		// 100 × 0.02 / 1.41421 ≈ 1.414, the same on x and y for the diagonal held before release.
		Assert.Equal(100 * 0.02f / 1.41421f, velocity.x, 3);
		Assert.Equal(velocity.x, velocity.y);
	}

	[Fact]
	public void EachWorldCameraFollowsItsPlayer () {
		Play("move ghost 7 3", "frames 1");
		Near(new Vector3(7, 3, -10), Pos("ghostCam"));
	}

	[Fact]
	public void ShakeMovesTheCameraUntilItDiesDown () {
		Get<ScreenShake>("skelCam").shakeScreen(1);
		Play("frames 1");
		Vector3 offset = Pos("skelCam") - Pos("skeleton");
		Assert.NotEqual(0f, offset.x);
		Assert.True(Mathf.Abs(offset.x) <= 0.7f && Mathf.Abs(offset.y) <= 0.7f);
		// After 52 more frames the shake has died down and the camera is back on the skeleton's x.
		Play("frames 52");
		Assert.Equal(Pos("skeleton").x, Pos("skelCam").x);
	}

	[Fact]
	public void TheMonstersTouchKillsAndTheDeadRespawnLater () {
		PlayerController player = Get<PlayerController>("skeleton");
		player.GoToElysium();
		Play("touch damageZone skeleton", "frames 1", "leave damageZone skeleton");
		Assert.True(player.dead);
		Assert.False(WorldScript.inElys[0]);
		Assert.False(Get<SpriteRenderer>("skeleton").enabled || Get<Collider2D>("skeleton").enabled);
		Assert.NotEqual(Pos("skeleton").x, Pos("skelCam").x);
		// With deathCounterLength 2 and deltaTime 0.02 the count runs 100 frames, so the skeleton
		// is still dead after 99 frames and alive after 101.
		Play("frames 99");
		Assert.True(player.dead);
		Play("frames 2");
		Assert.False(player.dead);
		Near(Pos("p1Spawn"), Pos("skeleton"));
		Assert.True(Get<SpriteRenderer>("skeleton").enabled && Get<Collider2D>("skeleton").enabled);
	}

	[Fact]
	public void APlayerTakesTheGemAndWakesTheMonster () {
		Play("touch gem ghost", "frames 1");
		Assert.False(Get<Collider2D>("gem").enabled);
		Assert.True(Get<Animator>("gem").GetBool("trailing"));
		Assert.True(Get<PlayerController>("ghost").hasGem);
		Play("move ghost 90 5", "frames 1");
		// The test expects the gem at y 5.64 one frame after the ghost moves to (90, 5).
		Assert.Equal(5.64f, Pos("gem").y, 4);
		MonsterScript monster = Get<MonsterScript>("badguy");
		Assert.False(monster.sleeping);
		Assert.Same(Obj("ghost"), monster.target);
	}

	[Fact]
	public void WakingShakesBothCamerasAndTeleportsToThePlayer () {
		Play("move skeleton 3 4", "touch gem skeleton", "frames 1");
		Assert.NotEqual(Pos("skeleton").x, Pos("skelCam").x);
		Assert.NotEqual(Pos("ghost").x, Pos("ghostCam").x);
		MonsterScript monster = Get<MonsterScript>("badguy");
		Animator anim = Get<Animator>("badguy");
		Assert.True(monster.stopped && anim.GetBool("stopped") && anim.GetBool("spawnOut"));
		Assert.Equal(0, monster.curWorld);
		Play("move skeleton 8 8", "event badguyBody DoTeleport", "event badguyBody DoTargetCheck");
		// badguy lands at (3, 4), where the skeleton stood when the gem was taken, not at its
		// later (8, 8).
		Near(new Vector3(3, 4, 0), Pos("badguy"));
		Assert.False(monster.stopped || anim.GetBool("stopped"));
	}

	[Fact]
	public void TheMonsterPushesTowardItsTarget () {
		Play("touch gem skeleton", "frames 1", "event badguyBody DoTeleport", "event badguyBody DoTargetCheck");
		Play("move skeleton 10 0", "frames 1");
		// The push is maxImpulse 3 × 0.02 = 0.06, and moveDir reads the same.
		Assert.Equal(3 * 0.02f, Get<Rigidbody2D>("badguy").velocity.x, 4);
		Assert.Equal(3 * 0.02f, (float)Get<Animator>("badguy").parameters["moveDir"], 4);
	}

	[Fact]
	public void AReadyStatueSummonsTheMonsterTowardItsPlayer () {
		Animator statue = Get<Animator>("statue1");
		Assert.True(statue.GetBool("ready"));
		Play("touch statue1 ghost", "frames 1", "event statue1Body DoSummoning");
		Assert.True(statue.GetBool("activated"));
		MonsterScript monster = Get<MonsterScript>("badguy");
		Assert.False(monster.sleeping);
		Assert.Same(Obj("ghost"), monster.target);
	}

	[Fact]
	public void TheGemCarrierTogglesTheArchway () {
		Animator anim = Get<Animator>("archway");
		Play("touch archway ghost");
		Assert.False(anim.GetBool("open") || Get<BoxCollider2D>("portal").enabled);
		// Touch sends OnTriggerEnter2D at once, so no frame is needed between the gem and the
		// archway.
		Play("touch gem skeleton", "touch archway skeleton");
		Assert.True(anim.GetBool("open") && Get<BoxCollider2D>("portal").enabled);
		Play("leave archway skeleton", "touch archway skeleton");
		// A second touch closes the arch, yet the portal's trigger stays enabled.
		Assert.False(anim.GetBool("open"));
		Assert.True(Get<BoxCollider2D>("portal").enabled);
	}

	[Fact]
	public void ThePortalTakesAPlayerToElysiumAndTurnsTheMonster () {
		Play("touch gem skeleton", "frames 1", "touch archway skeleton", "touch portal skeleton");
		Near(Pos("p1ElysiumSpawn"), Pos("skeleton"));
		Assert.True(WorldScript.inElys[0]);
		Assert.Same(Obj("ghost"), Get<MonsterScript>("badguy").target);
	}

	[Fact]
	public void WithBothInElysiumTheStretchCameraTakesOver () {
		Play("touch gem skeleton", "touch archway skeleton", "touch portal skeleton", "touch portal ghost", "frames 2");
		Camera elysium = Get<Camera>("elysCam");
		Assert.False(Get<Camera>("skelCam").enabled || Get<Camera>("ghostCam").enabled || Get<AudioListener>("ghostCam").enabled);
		Assert.True(elysium.enabled && Get<AudioListener>("elysCam").enabled && Get<StretchCam>("elysCam").enabled);
		// At the spawns the size is clamped up to minSize 4.
		Assert.Equal(4f, elysium.orthographicSize);
		Play("move ghost 64 50", "frames 1");
		Assert.Equal(0.6f * 14, elysium.orthographicSize, 4);
		// x 57 is the midpoint of the skeleton at x 50 and the ghost at x 64.
		Assert.Equal(57f, Pos("elysCam").x, 4);
		Play("touch damageZone ghost", "frames 2");
		Assert.True(Get<Camera>("skelCam").enabled && Get<AudioListener>("ghostCam").enabled);
		Assert.False(elysium.enabled || Get<StretchCam>("elysCam").enabled);
	}

	[Fact]
	public void WithBothInTheirDetectorsThePlayersFreezeThenTheLevelReloads () {
		PlayerController ghost = Get<PlayerController>("ghost");
		Play("touch victory0 skeleton", "touch victory1 ghost", "frames 2", "axis p2Horiz 1", "frames 1");
		Assert.True(ghost.frozen && Get<PlayerController>("skeleton").frozen);
		Assert.Equal(0f, Get<Rigidbody2D>("ghost").velocity.x);
		Assert.Same(ghost, Get<PlayerController>("ghost"));
		// endCountdown 1 takes 50 frames of 0.02, after which the level is rebuilt with new
		// components.
		Play("frames 50");
		Assert.NotSame(ghost, Get<PlayerController>("ghost"));
		Assert.False(Get<PlayerController>("ghost").frozen);
	}

	[Fact]
	public void EscapeLoadsTheLevelAfresh () {
		GameObject prop = Obj("prop");
		Play("move prop 9 9", "key escape", "frames 1");
		Assert.NotSame(prop, Obj("prop"));
		// The reload makes a new prop at its built place (3, 4, 0), not at (9, 9).
		Near(new Vector3(3, 4, 0), Pos("prop"));
	}

	[Fact]
	public void TheGhostSpiderCrawlsToAPlayerInReachAndBack () {
		SpiderGhost spider = Get<SpiderGhost>("spider");
		Play("touch spider skeleton", "frames 2");
		// With runSpeed 0.1 the spider is 0.1 from its anchor after 2 frames.
		Assert.Equal(0.1f, spider.transform.localPosition.magnitude, 4);
		Play("frames 40");
		float reached = spider.transform.localPosition.magnitude;
		// After 40 more frames it has stopped within 2.2, just past maxDistFromOrigin 2.
		Assert.InRange(reached, 2, 2.2f);
		Play("leave spider skeleton", "touch spider ghost", "frames 1", "leave spider ghost");
		// A touch from the ghost leaves the distance unchanged.
		Assert.Equal(reached, spider.transform.localPosition.magnitude);
		Play("event spiderBody ResumeCrawling", "frames 30");
		Assert.Equal(reached / 2, spider.transform.localPosition.magnitude, 4);
		Assert.True(Get<Animator>("spider").GetBool("stopped"));
	}

	[Fact]
	public void TheSwimmingSpiderTurnsAtTheWall () {
		Rigidbody2D body = Get<Rigidbody2D>("swimmer");
		// The first frame leaves a velocity of 3 + 3 × 0.02 = 3.06.
		Assert.Equal(3 + 3 * 0.02f, body.velocity.x, 4);
		Play("touch swimmer wall", "frames 1");
		// Touching the wall zeroes the velocity, and one frame of force 3 then gives −0.06.
		Assert.Equal(-3 * 0.02f, body.velocity.x, 4);
		Assert.Equal(-3 * 0.02f, (float)Get<Animator>("swimmer").parameters["moveDir"], 4);
		Play("frames 4");
		// Five frames of that force give 5 × −0.06 = −0.3.
		Assert.Equal(-5 * 3 * 0.02f, body.velocity.x, 4);
	}

	[Fact]
	public void FixedUpdateSetsZToY () {
		string[] sorted = { "skeleton", "ghost", "badguy", "swimmer", "prop" };
		foreach (string name in sorted) {
			Play("move " + name + " 1 6");
		}
		// One frame sets z to y for each moved object, so z becomes 6.
		Play("frames 1");
		foreach (string name in sorted) {
			Assert.Equal(6f, Pos(name).z);
		}
	}

	[Fact]
	public void TheInspectorSetsZOfMovedTransformsButNotCamerasOrNoZSet () {
		Play("move statue0 30 8", "move ghostCam 1 1", "move title1 0 3", "inspect statue0 ghostCam title1");
		Assert.Equal(8f, Pos("statue0").z);
		Assert.False(Obj("statue0").transform.hasChanged);
		Assert.Equal(-10f, Pos("ghostCam").z);
		// The inspector gives statue0 z = y = 8 and clears hasChanged, while the camera keeps z
		// −10 and the noZSet title keeps z 0.
		Assert.Equal(0f, Pos("title1").z);
	}
}
