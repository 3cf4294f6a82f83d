/*
 * Pushes the player sideways with physics force from the Horizontal axis and flips the sprite
 * toward the direction of travel. Meteor calls Mine to set the Mining animator flag and isMining,
 * which FixedUpdate reads to stop movement.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Rigidbody2D rb;

    public float speed;

    private SpriteRenderer sprite;
    private Animator anim;

    private bool isMining;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        sprite = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
    }

    private void Start()
    {
        
    }

    private void Update()
    {
        FlipPlayer();
    }

    private void FixedUpdate()
    {
        if(!isMining)
        {
            float move = Input.GetAxis("Horizontal");

            // Inputs below 0.25 in magnitude count as none, so a barely held stick neither pushes
            // the player nor sets Moving.
            if (Mathf.Abs(move) < .25f)
            {
                move = 0;
            }

            rb.AddForce(transform.right * speed * move);

            if (move == 0)
            {
                anim.SetBool("Moving", false);
            }
            else
            {
                anim.SetBool("Moving", true);
            }
        }
        else
        {
            anim.SetBool("Moving", false);
        }
    }

    private void FlipPlayer()
    {
        // The 0.05 dead band keeps the current facing while the velocity is near zero.
        if (rb.velocity.x < -.05f)
        {
            sprite.flipX = true;
        }
        else if (rb.velocity.x > .05f)
        {
            sprite.flipX = false;
        }
    }

    public void Mine(bool doMine)
    {
        anim.SetBool("Mining", doMine);
        isMining = doMine;
    }
}
