/*
 * When the player enters and the fire collider still exists, it plays the water sound and flow,
 * turns this object 90 degrees, stops the fire and destroys its collider; the null check makes
 * this happen only once.
 */
using UnityEngine;
using UnityEngine.UI;
public class water : MonoBehaviour {

	public ParticleSystem fire;
	public ParticleSystem waterflow;
	public AudioClip watersound;
	public GameObject colliderroffire;

	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D cd)
	{
		if(cd.gameObject.tag == "Player" && colliderroffire != null)
		{
			GameController.ins_gamecnt.sound.PlayOneShot (watersound, 1);
			waterflow.Play ();
			this.gameObject.transform.Rotate (0, 0, 90);
			this.fire.Stop ();
			Destroy (colliderroffire);
		}
	}
}
