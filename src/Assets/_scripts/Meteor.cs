/*
 * A meteor falls along its local y from its starting height at fallSpeed units per second until it
 * reaches zero, then lands and turns off its polygon collider. While it is still falling, physical
 * contact with the player destroys the player and quits the application. Once it has landed,
 * holding Space while the player stays in its trigger uses up toMine seconds and tells
 * PlayerController to mine. When toMine runs out, mining stops and the meteor is destroyed
 * together with its parent.
 */
using UnityEngine;

public class Meteor : MonoBehaviour
{
    private float startY;
    private float currentY;

    private Vector3 newPosition;

    public float fallSpeed;
    /// <summary>
    /// Seconds of held Space needed to break the meteor; OnTriggerStay2D counts it down and Update
    /// checks it.
    /// </summary>
    public float toMine;

    private bool isFalling = true;

    private PlayerController player;

    private void Start()
    {
        startY = transform.localPosition.y;
        currentY = startY;
        
        newPosition = transform.localPosition;

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }

    void Update()
    {
        Debug.Log(currentY);

        if (isFalling)
        {
            currentY -= fallSpeed * Time.deltaTime;

            // Clamping stops the meteor exactly at local y 0, e.g. y 0.1 minus a step of 0.3 gives
            // -0.2, which is reset to 0.
            if (currentY <= 0)
            {
                currentY = 0;
                isFalling = false;

                GetComponent<PolygonCollider2D>().enabled = false;
            }


            newPosition.y = currentY;

            transform.localPosition = newPosition;
        }
        else
        {
            if (toMine <= 0)
            {
                // Releasing the player from mining first lets movement resume before the object
                // disappears.
                player.Mine(false);

                Destroy(transform.parent.gameObject);
                Destroy(transform.gameObject);
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (!isFalling && collision.tag == "Player")
        {
            if (Input.GetKey(KeyCode.Space))
            {
                // Time is subtracted only while Space is held, so letting go pauses the countdown
                // instead of resetting it.
                toMine -= Time.deltaTime;
                player.Mine(true);
            }
            else if (Input.GetKeyUp(KeyCode.Space))
            {
                player.Mine(false);
            }
            else
            {
                player.Mine(false);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (!isFalling && collision.tag == "Player")
        {
            player.Mine(false);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(isFalling && collision.gameObject.tag == "Player")
        {
            Destroy(collision.gameObject);

            Application.Quit();
        }
    }
}
