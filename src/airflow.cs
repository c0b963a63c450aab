/*
 * Runs a vent hazard on a repeating countdown: when timer drops below zero it plays the particle
 * burst and sound, enables the collider, and restarts the countdown from oldtimer. The collider
 * stays on until the particle system stops. Objects tagged "lawa" use the PolygonCollider2D and
 * hurt the player through the wait coroutine. Others use the BoxCollider2D to lift the player and
 * release them on exit or when the burst ends, keeping player.p_ins.onairflow in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class airflow : MonoBehaviour
{

    public float timer;
    /// <summary>
    /// Copied from timer in Awake, so it keeps the inspector period; timer 3 gives a burst about
    /// every 3 seconds.
    /// </summary>
    public float oldtimer;
    /// <summary>
    /// Set only by the non-lava lift path; it tells the exit and particle-stop handlers that this
    /// vent holds the player.
    /// </summary>
    public bool onair;
    public int damage;
    public AudioClip hert;
    /// <summary>
    /// Each Awake overwrites this, so with several vents it refers to whichever one woke last.
    /// </summary>
    public static airflow af;
    
    private void Awake()
    {
        af = this;

        oldtimer = timer;
    }

    // Use this for initialization
    void Start () {
         
        // Only the collider for this vent type is switched off here; Update turns the same one on
        // at each burst.
        if (gameObject.tag=="lawa")
        {
            GetComponent<PolygonCollider2D>().enabled = false;
        }
        else
        {
            GetComponent<BoxCollider2D>().enabled = false;
        }
        

            if (timer < 0)
        {
            timer = oldtimer;
            oldtimer = timer;
        }
        
        if(PlayerPrefs.GetInt("sound") == 0)
        {
            GetComponent<AudioSource>().mute = true;
        }

    }

    // Update is called once per frame
    void Update () {
        // Silences this vent once the player's health is 1 or lower.
        if (player.p_ins.health <= 1)
        {
            GetComponent<AudioSource>().mute = true;
        }
        // Example: oldtimer 2 counts 2 down past 0, fires, then resets to 2, giving roughly one
        // burst every two seconds.
        if (timer < 0)
        {
            GetComponent<ParticleSystem>().Play();
            if (gameObject.tag == "lawa")
            {
                GetComponent<AudioSource>().Play();
                GetComponent<PolygonCollider2D>().enabled = true;
            }
            else
            {
                GetComponent<AudioSource>().Play();
                GetComponent<BoxCollider2D>().enabled = true;
            }
            
            timer = oldtimer;
        }
        else
        {
            timer -= Time.deltaTime;
        }

        // The hazard is live only while particles play; once they stop, a lifted player gets
        // gravity 1 and zero velocity back.
        if (GetComponent<ParticleSystem>().isStopped && gameObject.tag != "lawa")
        {
            if (onair)
            {
                onair = false;
                player.p_ins.onairflow = onair;
                player.p_ins.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
                player.p_ins.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        else if(GetComponent<ParticleSystem>().isStopped && gameObject.tag == "lawa")
        {
            GetComponent<PolygonCollider2D>().enabled = false;
        }


    }

    private void OnTriggerEnter2D(Collider2D cd)
    {
        // Lift sets zero gravity and an upward velocity of 12 once on entry.
        if (cd.gameObject.tag == "Player" && gameObject.tag != "lawa")
        {
            onair = true;
            player.p_ins.onairflow = onair;
            cd.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
            cd.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 12);
        }

        if(cd.gameObject.tag == "Player" && gameObject.tag == "lawa")
        {
            // Each entry starts its own coroutine, so repeated entries each deal damage.
            StartCoroutine(wait());
        }

    }

    private void OnTriggerExit2D(Collider2D cd)
    {
        if (cd.gameObject.tag == "Player" && onair == true)
        {
            onair = false;
            player.p_ins.onairflow = onair;
            cd.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
            cd.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            if (gameObject.tag == "lawa")
            {
                GetComponent<PolygonCollider2D>().enabled = false;
            }
            else
            {
                GetComponent<BoxCollider2D>().enabled = false;
            }
        }

    }

    /// <summary>
    /// Plays the hurt clip after 0.25 seconds, then subtracts damage 0.5 seconds later unless the
    /// shield is on.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.25f);

        GameController.ins_gamecnt.sound.PlayOneShot(hert,1);
        yield return new WaitForSeconds(0.5f);

        if (!player.p_ins.shieldon)
        {
            player.p_ins.health = player.p_ins.health - damage;
        }
        
        // Exact match only: health 40 with damage 10 lands on 30 and pauses the game, while 35
        // would skip to 25.
        if(player.p_ins.health == 30)
        {
            Time.timeScale = 0;
            GameController.ins_gamecnt.rewardaction = true;
            onhelthdown();
        }

    }
    /// <summary>
    /// Stops both music sources, then restarts music with ad[17] at health 30 or ad[6] otherwise.
    /// </summary>
    public void onhelthdown()
    {
        if(player.p_ins.health == 30)
        {
            GameController.ins_gamecnt.music3.Stop();
            GameController.ins_gamecnt.music.Stop();
            GameController.ins_gamecnt.music.clip = player.p_ins.ad[17];
            GameController.ins_gamecnt.music.Play();
        }
        else
        {
            GameController.ins_gamecnt.music3.Stop();
            GameController.ins_gamecnt.music.Stop();
            GameController.ins_gamecnt.music.clip = player.p_ins.ad[6];
            GameController.ins_gamecnt.music.Play();
        }
    }
}
