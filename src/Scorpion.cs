/*
 * Drives the child Animator from the keyboard each frame: a and d set walking and facing through
 * Reverse, s sets crouching, and j, k and l fire punch, kick and special triggers, with crouch
 * variants when s is also held.
 */
using UnityEngine;

public class Scorpion : MonoBehaviour
{
    public Animator animator;

    void Awake()
    {
        animator = transform.GetComponentInChildren<Animator>();
    }

    void Start()
    {
        
    }


    void FixedUpdate()
    {

    }
    void Update()
    {
        if (Input.GetKey("a") || Input.GetKey("d"))
        {
            // When both keys are held, d is checked first, so Reverse ends at 1.
            if (Input.GetKey("d"))
            {
                animator.SetFloat("Reverse", 1);
                animator.SetBool("isWalking", true);
            }
            else if (Input.GetKey("a"))
            {
                animator.SetFloat("Reverse", -1);
                animator.SetBool("isWalking", true);
            }
        }
        else
        {
            animator.SetBool("isWalking", false);
            animator.SetFloat("Reverse", 1);
        }

        // Holding s resets Reverse to 1 after the walk step, so crouching while pressing a does
        // not keep -1.
        if (Input.GetKey("s"))
        {
            animator.SetFloat("Reverse", 1);
            animator.SetBool("isDuck", true);
        }
        else
        {
            animator.SetBool("isDuck", false);
        }
       
        if (Input.GetKey("j"))
        {
            Punch();
        }
        if (Input.GetKey("k"))
        {
            Kick();
        }
        if (Input.GetKey("l"))
        {
            Special();
        }

        // With s and j both held, Punch runs first and clears isDuck, then DuckPunch sets it back
        // and fires its own trigger, so both triggers are set in the same frame.
        if(Input.GetKey("j") && Input.GetKey("s"))
        {
            DuckPunch();
        }
        if(Input.GetKey("s") && Input.GetKey("k"))
        {
            DuckKick();
        }
        if (Input.GetKey("s") && Input.GetKey("l"))
        {
            DuckSpecial();
        }
    }
    
    void Punch()
    {
        animator.SetBool("isDuck", false);
        animator.SetTrigger("Punch");
    }

    void Kick()
    {
        animator.SetBool("isDuck", false);
        animator.SetTrigger("Kick");
    }

    void Special()
    {
        animator.SetBool("isDuck", false);
        animator.SetTrigger("Special");
    }
    void DuckPunch()
    {
        animator.SetBool("isDuck", true);
        animator.SetTrigger("DuckPunch");
    }

    void DuckKick()
    {
        animator.SetBool("isDuck", true);
        animator.SetTrigger("DuckKick");
    }

    void DuckSpecial()
    {
        animator.SetBool("isDuck", true);
        animator.SetTrigger("DuckSpecial");
    }





}
