/*
 * Tracks whether the player stands on a surface, using trigger callbacks against five surface
 * tags. Enter only resets the jump animation value. Stay, skipped while the player is on a ladder,
 * sets touched, ground and jmp. Exit clears touched and jmp but leaves ground as it was.
 */
using UnityEngine;

public class Ground : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D cd)
	{
		if (cd.gameObject.tag == "ground" || cd.gameObject.tag == "joints" || cd.gameObject.tag == "box" || cd.gameObject.tag == "elements" || cd.gameObject.tag == "movingplatforme") {
			player.p_ins.playanim.SetFloat ("jmphight", 0);
		}


	}
	void OnTriggerStay2D(Collider2D cd)
	{
		// While onladdr is true no grounded flags are set, so a ladder overrides contact with the
		// floor.
		if (player.p_ins.onladdr != true) {

			if (cd.gameObject.tag == "ground" || cd.gameObject.tag == "joints" || cd.gameObject.tag == "elements" || cd.gameObject.tag == "box" || cd.gameObject.tag == "movingplatforme") {
				player.p_ins.playanim.SetFloat ("jmphight", 0);
				player.p_ins.touched = true;
				player.p_ins.ground = true;
				player.p_ins.jmp = true;


			}
		}
	}
	void OnTriggerExit2D(Collider2D cd)
	{
		if (cd.gameObject.tag == "ground" || cd.gameObject.tag == "joints" || cd.gameObject.tag == "elements" || cd.gameObject.tag == "box" || cd.gameObject.tag == "movingplatforme") {
			player.p_ins.touched = false;
			player.p_ins.jmp = false;


		}
	}
}
