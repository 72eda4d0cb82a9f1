// The rules, branches and harmless mistakes that the jobs rest on, through the same level.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the level shared through LevelTest with Play command strings (axis input,
/// touches, leaves, animation events and frame steps), then asserts on components fetched by object
/// name. The tests cover the skeleton's row impulse, the monster's targeting and teleport between
/// worlds, statue activation, victory detectors and the log line for an unknown player number.
/// </summary>
public class RuleTests : LevelTest {

	[Fact]
	public void OutsideSkelIdleNoRowStartsAndAHeldDirectionWins () {
		Animator anim = Get<Animator>("skeleton");
		// The animator is put in skel-row rather than skel-idle, so the row impulse event must not
		// set row.
		anim.state = "skel-row";
		Play("axis p1Horiz -1", "frames 1", "event skeletonBody DoRowImpulse");
		Assert.False(anim.GetBool("row"));
		// With the axis held at -1, the expected x velocity is -100 * 0.02 = -2, compared to four
		// decimal places.
		Assert.Equal(-100 * 0.02f, Get<Rigidbody2D>("skeleton").velocity.x, 4);
	}

	[Fact]
	public void TheMonsterTeleportsToTheOtherWorldAndHaltsForElysium () {
		MonsterScript monster = Get<MonsterScript>("badguy");
		Play("touch gem skeleton", "frames 1", "event badguyBody DoTeleport", "event badguyBody DoTargetCheck");
		monster.SwitchTarget();
		Play("frames 1");
		Assert.Same(Obj("ghost"), monster.target);
		Assert.True(monster.stopped);
		Assert.Equal(1, monster.curWorld);
		Near(Pos("ghost"), monster.teleportDest);
		Play("event badguyBody DoTeleport", "event badguyBody DoTargetCheck");
		Get<PlayerController>("skeleton").GoToElysium();
		Get<PlayerController>("ghost").GoToElysium();
		// The velocity is captured before the frame so the assertion below shows the halted
		// monster did not move once both players were in Elysium.
		Vector2 velocity = Get<Rigidbody2D>("badguy").velocity;
		Play("frames 1");
		Assert.Same(Obj("skeleton"), monster.target);
		Assert.True(monster.stopped);
		Assert.Equal(velocity, Get<Rigidbody2D>("badguy").velocity);
	}

	[Fact]
	public void AnyTargetIsAPlayerOutsideElysiumOrNone () {
		MonsterScript monster = Get<MonsterScript>("badguy");
		Get<PlayerController>("skeleton").GoToElysium();
		monster.GetAnyTarget();
		Assert.Same(Obj("ghost"), monster.target);
		Get<PlayerController>("ghost").GoToElysium();
		monster.GetAnyTarget();
		Assert.Null(monster.target);
		// With no player outside Elysium, switching leaves the target null.
		monster.SwitchTarget();
		Assert.Null(monster.target);
		Play("touch damageZone skeleton", "frames 1", "event badguyBody DoTargetCheck");
		Assert.Same(Obj("skeleton"), monster.target);
	}

	[Fact]
	public void AnUnreadyStatueDoesNothingAndAReadyOneSwitchesTheTarget () {
		// This touch happens before the teleport, so statue0 is not yet ready.
		Play("touch gem skeleton", "frames 1", "touch statue0 skeleton");
		Assert.False(Get<Animator>("statue0").GetBool("activated"));
		Play("event badguyBody DoTeleport", "event badguyBody DoTargetCheck", "frames 1", "touch statue1 ghost", "event statue1Body DoSummoning");
		Assert.True(Get<Animator>("statue1").GetBool("activated"));
		Assert.Same(Obj("ghost"), Get<MonsterScript>("badguy").target);
	}

	[Fact]
	public void ADetectorCountsOnlyItsOwnPlayerUntilItLeaves () {
		List<bool> inside = Get<VictoryScript>("victory").playersIn;
		// The skeleton on victory1 must set neither entry.
		Play("touch victory1 skeleton", "frames 1");
		Assert.False(inside[0] || inside[1]);
		Play("touch victory0 skeleton", "frames 1");
		Assert.True(inside[0]);
		Play("leave victory0 skeleton");
		Assert.False(inside[0]);
	}

	[Fact]
	public void APlayerNumberOtherThanZeroOrOneLogsNooooo () {
		Engine.LoadLevel();
		Get<PlayerController>("ghost").playerNum = 2;
		StringWriter printed = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is redirected to catch the log, and restored in finally even if Play
		// throws.
		Console.SetOut(printed);
		try {
			Play("frames 1");
		}
		finally {
			Console.SetOut(console);
		}
		Assert.Contains("nooooo", printed.ToString());
	}
}
