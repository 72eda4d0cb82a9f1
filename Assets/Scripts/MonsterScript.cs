/*
 * Drives a monster that stays idle until Unsleep shakes the world and sends it to a chosen player.
 * Each frame it then pushes itself toward its target with a clamped force, teleports when the
 * target is in the other world, and halts while the target is in Elys. Teleporting happens in
 * stages: TeleportTo stops the monster and fires spawnOut, DoTeleport moves it, and DoTargetCheck
 * resumes the chase or picks a new target. The stopped flag, shared between Update and these
 * methods, keeps the monster still between stages.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterScript : MonoBehaviour
{
    public float runSpeed;
    Animator anim;
    public GameObject player1;
    public GameObject player2;
    public GameObject target;
    public float maxImpulse;
    public bool stopped;
    public Vector3 teleportDest;
    public float shakeOnWake;
    public int curWorld = -1;
    public bool sleeping = true;

    void Start()
    {
        anim = GetComponentInChildren<Animator>();
    }

    void Update()
    {
        if(!sleeping && target != null)
        {
            // The stopped flag stays set after the target leaves Elys, until DoTargetCheck clears
            // it.
            if(WorldScript.inElys[target.GetComponent<PlayerController>().playerNum])
            {
                stopped = true;
            }
            else
            {
                if(!stopped)
                {
                    // player1 belongs to world 0 and player2 to world 1, so a mismatch means the
                    // target is in the other world.
                    if ((target == player1 && curWorld == 1) || (target == player2 && curWorld == 0))
                    {
                        TeleportTo(target);
                    }
                    else
                    {
                        Vector3 dist = target.transform.position - transform.position;
                        // With maxImpulse 3, an offset of (10, 0) becomes (3, 0), giving force (3
                        // × runSpeed, 0). Closer targets get a weaker push.
                        dist = Vector3.ClampMagnitude(dist, maxImpulse);
                        GetComponent<Rigidbody2D>().AddForce(new Vector2(dist.x * runSpeed, dist.y * runSpeed));
                        anim.SetFloat("moveDir", GetComponent<Rigidbody2D>().velocity.x);
                    }
                }    
            }
        }
    }

    public void GetAnyTarget()
    {
        bool foundTarget = false;
        // A coin flip picks which player is tried first, falling back to the other if the first is
        // in Elys.
        if(Random.value >= .5f)
        {
            if(!WorldScript.inElys[0])
            {
                target = player1;
                foundTarget = true;
            }
            else if(!WorldScript.inElys[1])
            {
                target = player2;
                foundTarget = true;
            }
        }
        else
        {
            if(!WorldScript.inElys[1])
            {
                target = player2;
                foundTarget = true;
            }
            else if(!WorldScript.inElys[0])
            {
                target = player1;
                foundTarget = true;
            }
        }
        // With no target, Update does nothing until a target is set again.
        if(!foundTarget)
            target = null;
    }

    public void SwitchTarget()
    {
        // A null target stays null.
        if (target == player1)
            target = player2;
        else if (target == player2)
            target = player1;
    }

    void TeleportTo(GameObject enemy)
    {
        anim.SetBool("stopped", true);
        stopped = true;
        anim.SetTrigger("spawnOut");
        // The position is captured now, so the monster lands where the player was when the
        // teleport began.
        teleportDest = enemy.transform.position;
        if(enemy == player1)
        {
            curWorld = 0;
        }
        else if (enemy == player2)
        {
            curWorld = 1;
        }
    }

    public void DoTeleport()
    {
        // Relies on TeleportTo having set teleportDest first.
        transform.position = teleportDest;
    }

    public void DoTargetCheck()
    {
        if (target == null)
        {
            // Picking a target here leaves stopped set, so the chase resumes only on a later call.
            GetAnyTarget();
        }
        else
        {
            stopped = false;
            anim.SetBool("stopped", false);
        }
    }

    void FixedUpdate()
    {
        ZSetter.SetZ(gameObject);
    }

    public void Unsleep(int playNum = -1)
    {
        sleeping = false;
        GameObject.Find("worldScript").GetComponent<WorldScript>().WorldShake(shakeOnWake);
        // Any other playNum keeps the current target.
        if(playNum == 0)
        {
            target = player1;
        }
        else if(playNum == 1)
        {
            target = player2;
        }
        TeleportTo(target);
    }

    Vector3 FindClosestTarget()
    {
        // Any real player distance beats this large starting value, which is returned unchanged
        // when no Player objects exist.
        Vector3 closestTargetDist = new Vector3(99999f, 99999f, 99999f);
        List<Vector3> playerDistances = new List<Vector3>();
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");

        for (int x = 0; x < players.Length; x++)
        {
            Vector3 playerDist = transform.position - players[x].transform.position;
            playerDistances.Add(playerDist);
            if (playerDistances[x].magnitude < closestTargetDist.magnitude)
                closestTargetDist = playerDistances[x];
        }
        // Flips the monster-minus-player offset so it points from the monster toward the player.
        closestTargetDist *= -1;
        return closestTargetDist;
    }
}
