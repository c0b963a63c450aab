/*
 * A bobbing hazard: on contact with the player it plays a hit sound and subtracts damge from the
 * player's health unless the shield is on.
 */
using UnityEngine;
using UnityEngine.UI;
public class puch : MonoBehaviour {

	public float time;
	public float move;
	public int damge;
	public AudioClip puchad;

	void Start () {
	}

	// Update is called once per frame
	void Update () {
		iTween.PunchPosition (this.gameObject, iTween.Hash ("y", move, "looptype", iTween.LoopType.pingPong, "time",time));
	}

	void OnCollisionEnter2D(Collision2D cd)
	{
		if (cd.gameObject.tag == "Player") {
			GameController.ins_gamecnt.sound.PlayOneShot (puchad, 2);
			if (player.p_ins.shieldon == false)
			{
				player.p_ins.health = player.p_ins.health - damge;
			}
			// Only an exact result of 10 switches the music to clip 17; e.g. 30 minus 20 triggers
			// the switch, 25 minus 20 does not.
			if(player.p_ins.health == 10)
			{
				GameController.ins_gamecnt.music3.Stop ();
				GameController.ins_gamecnt.music.Stop();
				GameController.ins_gamecnt.music.clip = player.p_ins.ad [17];
				GameController.ins_gamecnt.music.Play ();
			}
		}
	}
}
