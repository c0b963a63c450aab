/*
 * An enemy component with three kinds set by flags (flyingghost, whitewallker, fireghost), each
 * killed by its own trigger tag; any of them kills an unshielded player on contact. While isfire
 * and playerinarea are both true, Update fires a projectile from firepoint each time the shottime
 * countdown runs out. The flyingghost and whitewallker deaths run wait: coins, a sound and
 * particles, then removal. The fireghost death runs waitfreez, which hands off to freezingpoint:
 * an ice copy takes the ghost's place, then coins drop. playerinarea is written from outside, by
 * MovingScript.
 */
using UnityEngine;
using System.Collections;

public class Ghost : MonoBehaviour {
	/// <summary>
	/// Every Ghost assigns itself in Start, so with several ghosts this holds whichever started
	/// last.
	/// </summary>
	public static Ghost ins_ghost;
	public ParticleSystem deth;
	public AudioClip ghostdie;
	public GameObject ice;
	public ParticleSystem fire;
	public bool ismoving;
	public bool fireghost;
	public bool flyingghost;
	public bool whitewallker;
	public bool headbone;
	public bool isfire;
	public bool playerinarea;
	public float health;
	public GameObject fireELE;
	public GameObject firepoint;
	/// <summary>
	/// Seconds left until the next shot; reset to timeBTWfire in Start and after each shot.
	/// </summary>
	float shottime;
	public float timeBTWfire;
	AudioSource[] sources;
	public GameObject coin;
	// Use this for initialization
	void Start () {
		sources = GetComponents<AudioSource>();
		ins_ghost = this;
		if (PlayerPrefs.GetInt ("sound") == 0) {
			// GetComponent returns one AudioSource, so only the first is muted when the sound
			// preference is 0.
			GetComponent<AudioSource>().mute = true;
		}
		health = 100;
		shottime = timeBTWfire;
	}
	
	// Update is called once per frame
	void Update () {
		if (player.p_ins.health <= 1) {
			GetComponent<AudioSource>().mute = true;
		}
		// The timer keeps falling while the player is away, so the first shot on entering range
		// comes at once. Example: timeBTWfire 2 gives at most one fireball every 2 seconds while
		// in range.
		shottime -= Time.deltaTime;
		Debug.Log ("playerin area from the ghost fie:" + playerinarea);
		if(isfire && playerinarea && shottime < 0)
		{
			GameObject fireball = GameObject.Instantiate (fireELE,firepoint.transform.position,firepoint.transform.rotation);
			Destroy (fireball,1.5f);
			shottime = timeBTWfire;
		}
		// Health is not lowered anywhere in this class, so this needs an outside change to health.
		if (headbone && health <= 0) {
			Destroy (gameObject);
		}
		if(player.p_ins.gameoverscreen.activeSelf)
		{
			GetComponent<AudioSource>().Stop ();

		}


	}

	void OnTriggerEnter2D(Collider2D cd)
	{
		
		// The collider is disabled before the coroutine starts, so a second trigger cannot start
		// the death sequence twice.
		if (cd.gameObject.tag == "ghostkiller" && flyingghost == true) {
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<AudioSource>().Stop ();
			StartCoroutine (wait ());
		} else if (cd.gameObject.tag == "wwkiller" && whitewallker == true) {
			Debug.Log ("Witch Touched");
			GetComponent<AudioSource>().Stop ();
			GetComponent<BoxCollider2D> ().enabled = false;
			StartCoroutine(wait());
		}else if (cd.gameObject.tag == "frezzing" && fireghost == true) {
			GetComponent<BoxCollider2D> ().enabled = false;
			StartCoroutine (waitfreez ());
		}
		// This check is separate from the kill branches, so a shieldless player touching the ghost
		// loses 100 health even in a frame where the ghost dies.
		if (player.p_ins.shieldon == false && cd.gameObject.tag == "Player") {
			Debug.Log("player was killed");
			player.p_ins.health -= 100;
		}
	}
	IEnumerator wait()
	{
		
		
		yield return new WaitForSeconds (0.8f);
		// Coin i is tweened i units to the right over one second, so five coins spread across
		// offsets 0 to 4.
		for (int i = 0; i < 5; i++) {
			GameObject coinspawn = Instantiate (coin, gameObject.transform.position, transform.rotation);
			iTween.MoveTo (coinspawn, iTween.Hash ("x", coinspawn.transform.position.x + i, "y", coinspawn.transform.position.y, "time", 1.0f));
		}
		GameController.ins_gamecnt.sound.PlayOneShot (ghostdie, 0.3f);
		deth.Play ();
		yield return new WaitForSeconds (0.2f);
		Destroy (gameObject);
	}
	/// <summary>
	/// Freezing uses two AudioSources; sources must hold at least two or indexing throws.
	/// </summary>
	IEnumerator waitfreez()
	{
		// Both sources are stopped here, unlike the other death path, which stops only the first.
		sources [0].Stop ();
		sources [1].Stop ();

		GameController.ins_gamecnt.sound.PlayOneShot (ghostdie, 0.3f);

		yield return new WaitForSeconds (0.9f);
		freezingpoint ();
	}
	/// <summary>
	/// The ice copy takes the ghost's scale, flips, parent, sorting order and colour, so it
	/// replaces the ghost in the same pose and layer.
	/// </summary>
	void freezingpoint()
	{
		GameObject icespawn = Instantiate (ice, transform.position, transform.rotation);
		icespawn.transform.localScale = transform.localScale;
		icespawn.GetComponent<SpriteRenderer> ().flipX = gameObject.GetComponent<SpriteRenderer>().flipX;
		icespawn.GetComponent<SpriteRenderer> ().flipY = gameObject.GetComponent<SpriteRenderer>().flipY;
		icespawn.transform.parent = gameObject.transform.parent;
		icespawn.GetComponent<SpriteRenderer> ().sortingOrder = GetComponent<SpriteRenderer>().sortingOrder;
		icespawn.GetComponent<SpriteRenderer> ().color = GetComponent<SpriteRenderer>().color;
		fire.Stop ();
		for (int i = 0; i < 5; i++) {
			GameObject coinspawn = Instantiate (coin, gameObject.transform.position, transform.rotation);
			iTween.MoveTo (coinspawn, iTween.Hash ("x", coinspawn.transform.position.x +i, "y", coinspawn.transform.position.y, "time", 1.0f));
		}
		Destroy (gameObject);
	
	}
}
