/*
 * While touching an elements or movingplatforme body, the player's velocity is set to (0, -5).
 */
using UnityEngine;

public class ZeroVelocity : MonoBehaviour {

	void OnCollisionStay2D(Collision2D cd)
	{
		if (cd.gameObject.tag == "elements" || cd.gameObject.tag == "movingplatforme") {
			player.p_ins.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2 (0, -5);
		}
	}

}
