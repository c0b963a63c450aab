/*
 * A bobbing pickup. When the player touches it, it plays a sound and punches its scale, then after
 * half a second it removes itself and raises the player's jump height by jumpPower.
 */
using UnityEngine;
using System.Collections;

public class powerjump : MonoBehaviour {

	public AudioClip powerup;
	public float jumpPower;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		iTween.PunchPosition (this.gameObject, iTween.Hash ("y", 0.1f, "looptype", iTween.LoopType.pingPong, "speed", 2f));
	}
	void OnTriggerEnter2D(Collider2D cd)
	{
		if(cd.gameObject.tag == "Player")
		{
			GameController.ins_gamecnt.sound.PlayOneShot (powerup, 0.5f);
			StartCoroutine (wait ());
		}
	}
	IEnumerator wait()
	{
		iTween.PunchScale (this.gameObject, iTween.Hash ("y", 0.05f, "x", 0.05f,"easetype",iTween.EaseType.easeInOutExpo,"speed",1));
		yield return new WaitForSeconds (0.5f);
		Destroy (this.gameObject);
		// Each pickup adds to the current jmpheight; when the flying stick ends, it sets the value
		// saved in Awake.
		player.p_ins.jmpheight = player.p_ins.jmpheight + jumpPower;
	}

}
