/*
 * Launches a projectile once at spawn toward the player's side. It uses a fixed vertical speed of
 * 15 and a configurable horizontal speed, and the projectile is destroyed on its first collision.
 */
using UnityEngine;

public class firedirection : MonoBehaviour
{
    public float speed;
    // Use this for initialization
    void Start () {

        // A player at or below the projectile's height gets a downward shot of -15; a player above
        // gets +15.
        if (player.p_ins.gameObject.transform.position.y <= transform.position.y)
        {
            if (transform.position.x < player.p_ins.gameObject.transform.position.x)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(speed, -15);
            }
            // Each branch checks x separately, so a player at exactly the same x sets no velocity.
            if (transform.position.x > player.p_ins.gameObject.transform.position.x)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, -15);
            }
        }
        else if (player.p_ins.gameObject.transform.position.y >= transform.position.y)
        {
            if (transform.position.x < player.p_ins.gameObject.transform.position.x)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(speed, 15);
            }
            if (transform.position.x > player.p_ins.gameObject.transform.position.x)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, 15);
            }
        }
        
        
    }

    // Update is called once per frame
    void Update () {
		
	}

    /// <summary>
    /// Any collision, with the player or with scenery, removes the projectile.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D cd)
    {
        Destroy(gameObject);
    }
}
