/*
 * Makes a fire hazard that hurts the player on contact. It sets the Health animation parameter at
 * once, then runs a delayed sequence that plays the hurt effects, applies damage and may change
 * the music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fire : MonoBehaviour
{
    public AudioClip herts;
    public AudioClip firead;
    public int damage;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D cd)
    {
        if(cd.gameObject.tag == "Player")
        {
            StartCoroutine(wait());
            // Runs immediately, before the delayed damage lands.
            player.p_ins.playanim.SetInteger("Health", 1);
        }
    }

    /// <summary>
    /// Plays the hurt sound and death effect after 0.25 seconds, then applies damage 0.5 seconds
    /// later unless the shield is on.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.25f);

        GameController.ins_gamecnt.sound.PlayOneShot(herts, 1);
        player.p_ins.deth.Play();
        yield return new WaitForSeconds(0.5f);

        if (!player.p_ins.shieldon)
        {
            player.p_ins.health = player.p_ins.health - damage;
        }

        // Only an exact result of 10 swaps the music to clip ad[17].
        if (player.p_ins.health == 10)
        {
            GameController.ins_gamecnt.music3.Stop();
            GameController.ins_gamecnt.music.Stop();
            GameController.ins_gamecnt.music.clip = player.p_ins.ad[17];
            GameController.ins_gamecnt.music.Play();
        }

    }
}
