/*
 * Moves a projectile sideways and bobs it up and down until its trigger hits a matching target,
 * then plays a blast and removes it. Start picks the direction and records the starting height.
 * Update moves the ball while movingrd is true. OnTriggerEnter2D clears that flag and starts
 * wait2, which removes the ball two seconds later.
 */
using UnityEngine;
using System.Collections;

public class Ball : MonoBehaviour
{
	public ParticleSystem moving;
	public Vector3 inspos;
	public Vector3 insscal;
	public AudioClip blast, exfire;
	public ParticleSystem blastpar;
	public GameObject iceeffct;
	public float hspeed, vspeed, aptitude;
	private Vector3 temppos;
	private float ypos, xpos;
	private bool movingrd;
	public  GameObject coin;
	
	// Use this for initialization
	void Start ()
	{
		// A negative x scale on the player means it faces left, so the sprite is mirrored and
		// hspeed negated; the ball then moves hspeed units each frame.
		if(player.p_ins.gameObject.transform.localScale.x < 0)
		{
			GetComponent<SpriteRenderer>().flipX = true;
			hspeed = hspeed * -1f;
			moving.gameObject.SetActive(true);
			moving.Play ();
		}else{
			moving.gameObject.SetActive(true);
			moving.Play ();
			hspeed = hspeed* 1f;
		}
		temppos = transform.position;
		ypos =temppos.y;
		xpos = temppos.x;
		movingrd = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (movingrd) {
			temppos.x += hspeed;
			// The wave phase comes from real time, not from spawn time, so the first frame can
			// already be offset. For example, with vspeed 2 and aptitude 0.5 at 10 s, the offset
			// is sin(20)·0.5 ≈ 0.46.
			temppos.y = ypos + (Mathf.Sin(Time.realtimeSinceStartup * vspeed) * aptitude);
			transform.position = temppos;
		}
	}
	
	void OnTriggerEnter2D (Collider2D cd)
	{
		if (gameObject.tag == "Ticeball" && cd.gameObject.tag == "Blade") {
			movingrd = false;
			GetComponent<Rigidbody2D> ().isKinematic = true;
			// Snaps onto the target so the blast particles play where it was hit.
			gameObject.transform.position = cd.gameObject.transform.position;
			cd.gameObject.GetComponent<killers> ().isfreez = true;
			moving.Stop ();
			GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezePositionX;
			GameController.ins_gamecnt.sound.PlayOneShot (blast, 1f);
			blastpar.Play ();
			StartCoroutine (wait2 ());
		}

		if (gameObject.tag == "Tfireball") {
			
			if (cd.gameObject.tag == "fireboom" || cd.gameObject.tag == "headbone" || cd.gameObject.tag == "spikes") {
				movingrd = false;
				moving.Stop ();

				gameObject.transform.position = cd.gameObject.transform.position;
				GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezePositionX;
				GameController.ins_gamecnt.sound.PlayOneShot (exfire, 1f);
				GameController.ins_gamecnt.sound.PlayOneShot (blast, 1f);
				blastpar.Play ();
				// A headbone only loses 50 health; fireboom and spikes are destroyed outright.
				if (cd.gameObject.tag == "headbone") {
					cd.gameObject.GetComponent<Ghost> ().health -= 50;
				} else {
					Destroy (cd.gameObject, 0f);
				}
				for (int i = 0; i < 5; i++) {
					GameObject _coin = Instantiate (coin, gameObject.transform.position, transform.rotation);
					// Reading cd's renderer after Destroy works because Unity defers destruction
					// to the end of the frame. The coins are tweened to x offsets 0 through 4 over
					// one second.
					_coin.GetComponent<SpriteRenderer>().sortingOrder = cd.GetComponent<SpriteRenderer>().sortingOrder;
					iTween.MoveTo (_coin, iTween.Hash ("x",_coin.transform.position.x +i, "y", _coin.transform.position.y , "time", 1f));
				}
				StartCoroutine (wait2 ());
			}
			if (cd.gameObject.tag == "joints") {
				movingrd = false;
				moving.Stop ();
				gameObject.transform.position = cd.gameObject.transform.position;
				GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezePositionX;
				GameController.ins_gamecnt.sound.PlayOneShot (exfire, 1f);
				GameController.ins_gamecnt.sound.PlayOneShot (blast, 1f);
				blastpar.Play ();
				Destroy (cd.gameObject, 1f);
				StartCoroutine (wait2 ());
			}
		}
		
	}
	
	IEnumerator wait2(){
		// The sprite is hidden right away, but the object lives two more seconds so the blast
		// particles and sounds can finish.
		gameObject.GetComponent<SpriteRenderer> ().sprite = null;
		yield return new WaitForSeconds(2f);
		Destroy (gameObject);
	}
}
