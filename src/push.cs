/*
 * Sets the player's push flag while the player stays in this trigger and clears it on exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class push : MonoBehaviour {

	void OnTriggerStay2D(Collider2D cd)
	{
		if (cd.gameObject.tag == "Player") {
			player.p_ins.push = true;
		}
	}
	void OnTriggerExit2D(Collider2D cd)
	{
		if (cd.gameObject.tag == "Player") {
			player.p_ins.push = false;
		}
	}
}
