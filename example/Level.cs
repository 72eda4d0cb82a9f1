// The host's part: the level builder. It makes the level's objects as the scene would hold them,
// under the names the scripts look up. Art is a blank placeholder: an empty SpriteRenderer.
using System.Collections.Generic;
using UnityEngine;

public static class Level {

	/// <summary>
	/// Objects are made in the order listed here, and Engine.objects keeps that order, so
	/// GameObject.Find returns the first object of a repeated name and each frame starts and
	/// updates scripts in this order.
	/// </summary>
	public static void Build () {
		// Spawn points are bare objects; JobTests expects a respawned skeleton back at p1Spawn (0,
		// 0) and one that crosses the portal at p1ElysiumSpawn (50, 50).
		Make("p1Spawn", 0, 0);
		Make("p2Spawn", 100, 0);
		Make("p1ElysiumSpawn", 50, 50);
		Make("p2ElysiumSpawn", 54, 52);

		GameObject skeleton = Player("skeleton", 0, 0, 100);
		// The Animator and rowAssistant sit on skeletonBody, found through GetComponentInChildren,
		// so the command "event skeletonBody DoRowImpulse" reaches rowAssistant.
		skeleton.GetComponent<PlayerController>().row = true;
		skeleton.GetComponentInChildren<Animator>().state = "skel-idle";
		skeleton.GetComponentInChildren<Animator>().gameObject.AddComponent<rowAssistant>();
		GameObject ghost = Player("ghost", 1, 100, 20);
		ghost.GetComponent<PlayerController>().walk = true;

		GameObject skelCam = Cam("skelCam", skeleton);
		GameObject ghostCam = Cam("ghostCam", ghost);
		ghostCam.tag = "MainCamera";
		ghostCam.AddComponent<AudioListener>();
		// elysCam sits at (52, 51), midway between the two Elysium spawns, and starts with its
		// camera, listener and StretchCam disabled, so at start ghostCam holds the only enabled
		// listener.
		GameObject elysCam = Make("elysCam", 52, 51);
		elysCam.AddComponent<Camera>().enabled = false;
		elysCam.AddComponent<AudioListener>().enabled = false;
		StretchCam stretch = elysCam.AddComponent<StretchCam>();
		stretch.enabled = false;
		stretch.dogTargets = new List<GameObject> { skeleton, ghost };
		// JobTests expects size 0.6 × 14 = 8.4 when the players stand 14 apart, and the minimum 4
		// at the two spawns, which are about 4.47 apart (0.6 × 4.47 ≈ 2.7).
		stretch.minSize = 4;
		stretch.maxSize = 10;
		stretch.sizeFactor = 0.6f;

		WorldScript world = Make("worldScript", 0, 0).AddComponent<WorldScript>();
		world.skelCam = skelCam;
		world.ghostCam = ghostCam;
		world.elysCam = elysCam;
		world.title1Obj = Title("title1", 0);
		world.title2Obj = Title("title2", 100);

		// badguy has a body but no collider of its own; its trigger is the damageZone child, which
		// moves with it because Make parents it.
		GameObject badguy = Make("badguy", 20, 0);
		badguy.AddComponent<Rigidbody2D>();
		MonsterScript monster = badguy.AddComponent<MonsterScript>();
		monster.runSpeed = 1;
		monster.maxImpulse = 3;
		monster.shakeOnWake = 0.3f;
		monster.player1 = skeleton;
		monster.player2 = ghost;
		Body(badguy).AddComponent<spawnInAssist>();
		Trigger(Make("damageZone", 0, 0, badguy)).AddComponent<DamageZone>();

		GameObject gem = Trigger(Make("gem", 5, 0));
		gem.AddComponent<GemScript>();
		Body(gem);

		GameObject archway = Trigger(Make("archway", 10, 0));
		archway.AddComponent<ArchwayActivator>();
		Body(archway);
		// The portal lies at local (0, 1), world (10, 1), and its trigger starts disabled, so
		// contacts with it send nothing until it is enabled.
		GameObject portal = Make("portal", 0, 1, archway);
		portal.AddComponent<BoxCollider2D>().isTrigger = true;
		portal.GetComponent<BoxCollider2D>().enabled = false;
		portal.AddComponent<ArchwayPortal>();

		for (int side = 0; side < 2; side++) {
			// statue0 stands at (30, 5) and statue1 at (130, 5), and side is the loop index.
			GameObject statue = Trigger(Make("statue" + side, 30 + 100 * side, 5));
			statue.AddComponent<StatueScript>().side = side;
			Body(statue).AddComponent<statueAssist>();
		}

		// The spider is made at its anchor's origin, so its localPosition measures how far it has
		// crawled from (-5, 5).
		GameObject spider = Trigger(Make("spider", 0, 0, Make("spiderAnchor", -5, 5)));
		SpiderGhost crawler = spider.AddComponent<SpiderGhost>();
		crawler.maxDistFromOrigin = 2;
		crawler.runSpeed = 0.1f;
		GameObject spiderBody = Body(spider);
		spiderBody.AddComponent<SpiderAssist>();
		spiderBody.GetComponent<Animator>().SetBool("stopped", true);

		// The swimmer and the wall have solid colliders, so a touch between them stops the
		// swimmer's body in Engine.Touch and sends no trigger message.
		GameObject swimmer = Make("swimmer", 100, 10);
		swimmer.AddComponent<Collider2D>();
		swimmer.AddComponent<Rigidbody2D>();
		SpiderSkel swim = swimmer.AddComponent<SpiderSkel>();
		swim.swimForce = 3;
		swim.swimRight = true;
		swim.turnBelowSpeed = 0.5f;
		swim.spiderAnimator = Body(swimmer).GetComponent<Animator>();
		Make("wall", 106, 10).AddComponent<Collider2D>().gameObject.AddComponent<SwimmerWall>();

		GameObject victory = Make("victory", 50, 60);
		victory.AddComponent<VictoryScript>().endCountdown = 1;
		for (int num = 0; num < 2; num++) {
			// Detectors lie at local (0, 0) and (4, 0), world (50, 60) and (54, 60), with
			// playerNum 0 and 1.
			Trigger(Make("victory" + num, 4 * num, 0, victory)).AddComponent<VictoryDetector>().playerNum = num;
		}

		Make("prop", 3, 4).AddComponent<ZSetMePlz>().gameObject.AddComponent<SpriteRenderer>();
	}

	static GameObject Make (string name, float x, float y, GameObject parent = null) {
		GameObject made = new GameObject(name);
		// The parent is set before localPosition because the parent setter keeps the world
		// position; in the reverse order (x, y) would become a world position, not an offset from
		// the parent. A null parent leaves the object at the root.
		made.transform.parent = parent?.transform;
		made.transform.localPosition = new Vector3(x, y, 0);
		return made;
	}

	// The child that holds the animator and the sprite.
	static GameObject Body (GameObject owner) {
		// The child is named after its owner, as in skeletonBody or badguyBody, which are the
		// names the event command addresses.
		GameObject body = Make(owner.name + "Body", 0, 0, owner);
		body.AddComponent<Animator>();
		body.AddComponent<SpriteRenderer>();
		return body;
	}

	/// <summary>
	/// Returns the holder so the call can wrap Make and chain AddComponent.
	/// </summary>
	static GameObject Trigger (GameObject holder) {
		holder.AddComponent<Collider2D>().isTrigger = true;
		return holder;
	}

	static GameObject Player (string name, int num, float x, float speed) {
		GameObject player = Make(name, x, 0);
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.playerNum = num;
		controller.baseRunSpeed = speed;
		controller.deathShake = 0.5f;
		controller.deathCounterLength = 2;
		Body(player);
		return player;
	}

	static GameObject Cam (string name, GameObject target) {
		GameObject cam = Make(name, 0, 0);
		// Make leaves the camera at the origin; this then sets its world position to the target's
		// x, with y 0 and z -10.
		cam.transform.position = new Vector3(target.transform.position.x, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<ScreenShake>();
		cam.AddComponent<CamController>().target = target;
		// The target must carry a PlayerController, or this line throws.
		target.GetComponent<PlayerController>().myCam = cam;
		return cam;
	}

	// WorldScript shows the titles at start.
	static GameObject Title (string name, float x) {
		GameObject title = Make(name, x, 2);
		// The noZSet tag makes the inspector leave the title's z as it is, as the last test
		// checks.
		title.tag = "noZSet";
		title.AddComponent<SpriteRenderer>().enabled = false;
		return title;
	}
}
