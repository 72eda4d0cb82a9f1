/*
 * Toggles the archway's open animation whenever a player carrying a gem enters its trigger, and
 * enables a child box collider.
 */
using UnityEngine;

public class ArchwayActivator : MonoBehaviour
{
    Animator anim;

    void Start()
    {
        anim = GetComponentInChildren<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player" && other.GetComponent<PlayerController>().hasGem)
        {
            // A second gem-carrier entry closes it again, while the collider stays enabled.
            anim.SetBool("open", !anim.GetBool("open"));
            GetComponentInChildren<BoxCollider2D>().enabled = true;
        }
    }
}
