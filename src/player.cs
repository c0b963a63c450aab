/*
 * Drives the player character each frame: it reads the on-screen joystick through CnInputManager
 * to walk, climb or fly, copies the counts kept in PlayerPrefs into the HUD text, and runs the
 * level timer, the health checks and the timed cross, shield and flying-stick power-ups. Awake
 * publishes the instance as p_ins before Start runs, and other scripts such as puch, push and
 * powerjump change health, push and jmpheight through it. The item methods spend one saved
 * PlayerPrefs count per use. Pause, game over and the store stop play by setting Time.timeScale to
 * 0, while the shared GameController plays the music and sound and shows the ads.
 */
using UnityEngine;
using System.Collections;
using CnControls;
using UnityEngine.UI;



public class player : MonoBehaviour {

	public GameObject cards;
	public GameObject gameoverscreen;
	public GameObject pausemenu;
	public GameObject Controlls;
	public GameObject DisplyStuff;

	Text totalcoinsd;
	public Text txtcoins;
	public Text lifetime;
	public Slider hbar;
	public Text healthper;
	public Text countdowntCross;
	public Text countdownStick;
	public Text iceballno;
	public Text fireballno;
	public Text crossRemain;
	public Text Stickremain;
	public Text witchtext;
	public Text wizardtext;

	public GameObject door;
	public GameObject[] doorcol;
	public GameObject playerhand;
	public GameObject playerfoot;
	public GameObject iceball;
	public GameObject fireball;
	public GameObject witch;
	public GameObject witchleft;
	public GameObject Wizard;
	public GameObject Wizardleft;
	public GameObject holycross;
	public GameObject dummycross;
	public GameObject stick;
	public GameObject dummystick;
	public GameObject shield;
	public GameObject tempshiled;

	public Rigidbody2D rd;
	public Animator playanim;

	public AudioClip[] ad;
	public ParticleSystem deth;
	public ParticleSystem life;

	public bool showcards;
	public bool onladdr;
	public bool ground;
	public bool touched;
	public bool jmp;
	public bool crossinhand;
	public bool playeronstick;
	public bool shieldon;
	public bool climbjump;
	public bool onairflow;
	public bool push;

	public float onstictimer;
	public float hascrosstimer;

	public float timeleft;

	public float speed;
	public float jmpheight;
	public float old;
	public int iceballcount;
	public int fireballcount;
	public int key;
	public int W_Hat;
	public int coins,witchno,wizardno;
	public int health;
	public int oldhealth;
	float oldGscale;
	float localScaleX;

	/// <summary>
	/// Shared instance set in Awake; if several players wake, the last assignment is the one other
	/// scripts see.
	/// </summary>
	public static player p_ins;

	void Awake()
	{
		p_ins = this;
		climbjump = true;

		playanim = GetComponent<Animator> ();

		showcards = false;

		// Saves the starting jump velocity so it can be put back when the flying stick runs out,
		// after flying lowers it to 5.
		old = jmpheight;


		// Stored once so facing can be flipped by sign: moving left sets scale x to -localScaleX,
		// and moving right sets it back to +localScaleX.
		localScaleX = transform.localScale.x;

		// Finds the label by scene object name; without an object named TotalCoinD, the
		// GetComponent call on null throws and Awake stops here.
		totalcoinsd = GameObject.Find ("TotalCoinD").GetComponent<Text> ();
		totalcoinsd.text = PlayerPrefs.GetInt ("totalcoins").ToString();

		Controlls.SetActive (true);
		DisplyStuff.SetActive (true);
		gameoverscreen.SetActive (false);
		pausemenu.SetActive (false);

		cards.SetActive (false);

		iceballno.text = PlayerPrefs.GetInt ("iceball").ToString ();
		fireballno.text = PlayerPrefs.GetInt ("fireball").ToString ();
		// Local copies that the summon methods decrement; the HUD itself shows the saved
		// PlayerPrefs values.
		witchno = PlayerPrefs.GetInt ("witch");
		wizardno = PlayerPrefs.GetInt ("wizard");
		witchtext.text = PlayerPrefs.GetInt ("witch").ToString();
		wizardtext.text = PlayerPrefs.GetInt ("wizard").ToString();
	}

	void Start()
	{
		GameController.ins_gamecnt.RequestInterstitial();
		countdowntCross.gameObject.SetActive (false);
		countdownStick.gameObject.SetActive (false);
		GameController.ins_gamecnt.msg.text = "Collect Three (3) Key To Unlock The Level Door & Complete The Level..";
		GameController.ins_gamecnt.showmsg = true;

		rd = GetComponent<Rigidbody2D> ();
		ground = true;
		crossinhand = false;
		life.Play ();
		// Remembered so gravity can be restored after the ladder sets it to 0 or the stick sets it
		// to 0.1.
		oldGscale = rd.gravityScale;
		oldhealth = health;
		GameController.ins_gamecnt.music2.PlayDelayed (1);
		GameController.ins_gamecnt.music2.Play ();
		GameController.ins_gamecnt.music3.PlayDelayed (1);
		GameController.ins_gamecnt.music3.Play ();
		GameController.ins_gamecnt.music.clip = ad [6];
		GameController.ins_gamecnt.music.Play ();

		GameController.ins_gamecnt.sound.PlayOneShot(ad[5],1);
	}

	void Update()
	{
		// The counts are reread from PlayerPrefs every frame, so any script that changes a saved
		// count shows on the HUD the next frame without telling this class.
		totalcoinsd.text = PlayerPrefs.GetInt ("totalcoins").ToString();
		healthper.text = health + "%";

		GameController.ins_gamecnt.sound.transform.position = gameObject.transform.position;
		iceballno.text = PlayerPrefs.GetInt ("iceball").ToString ();
		fireballno.text = PlayerPrefs.GetInt ("fireball").ToString ();
		witchtext.text = PlayerPrefs.GetInt ("witch").ToString();
		wizardtext.text = PlayerPrefs.GetInt ("wizard").ToString();
		crossRemain.text = PlayerPrefs.GetInt ("cross").ToString();
		Stickremain.text = PlayerPrefs.GetInt ("stick").ToString ();

		// Pauses for the health reward only when health lands on exactly 30 during this frame.
		// oldhealth is reset in LateUpdate, so a drop from 40 to 30 triggers the pause but a drop
		// from 35 to 25 does not.
		if (health < oldhealth) {
			if (health == 30) {
				Time.timeScale = 0f;
				GameController.ins_gamecnt.rewardaction = true;


			}
		}
		// Horizontal input moves the player only while ground is true; with no input, or while
		// airborne, the speed animation goes to 0 and push is cleared.
		float x = CnInputManager.GetAxis ("Horizontal");
		if (x < 0 && ground) {
			if (!playeronstick && touched) {
				playanim.SetFloat ("speed", -CnInputManager.GetAxis ("Horizontal"));
			}
			rd.isKinematic = false;
			transform.localScale = new Vector3 (-localScaleX, transform.localScale.y, transform.localScale.z);
			if (push) {
				p_ins.playanim.SetBool ("push", true);
			}
			// Only the horizontal velocity is replaced; the vertical part is kept so falls and
			// jumps carry on.
			rd.velocity = new Vector2 (CnInputManager.GetAxis ("Horizontal") * speed, rd.velocity.y);
		} else if (x > 0 && ground) {
			rd.isKinematic = false;
			if (transform.localScale.x < 0) {
				transform.localScale = new Vector3 (localScaleX, transform.localScale.y, transform.localScale.z);
			}
			if (push) {
				p_ins.playanim.SetBool ("push", true);
			}
			if (!playeronstick && touched) {
				playanim.SetFloat ("speed", CnInputManager.GetAxis ("Horizontal"));
			}
			rd.velocity = new Vector2 (CnInputManager.GetAxis ("Horizontal") * speed, rd.velocity.y);
		}
		else
		{
			playanim.SetFloat ("speed", 0);
			p_ins.playanim.SetBool ("push", false);
		}

		// On a ladder gravity is off, and vertical input beyond 0.5 either way moves the transform
		// directly at 4 units per second; velocity is zeroed so physics does not drift the climb.
		if (onladdr) {
			jmp = false;
			climbjump = false;
			rd.gravityScale = 0;
			if (CnInputManager.GetAxis ("Vertical") > 0.5) {
				playanim.SetBool ("onclimb", true);
				transform.Translate (0, 4 * Time.deltaTime, 0);
				p_ins.rd.velocity = Vector2.zero;
			} else if (CnInputManager.GetAxis ("Vertical") < -0.5) {
				playanim.SetBool ("onclimb", true);
				transform.Translate (0, -4 * Time.deltaTime, 0);
				p_ins.rd.velocity = Vector2.zero;
			} else {
				playanim.SetBool ("onclimb", false);
			}
		}

		// On the stick gravity drops to 0.1 and vertical input beyond 0.1 sets vertical velocity
		// to the axis times speed; ground stays true so horizontal control still works in the air.
		if (playeronstick) {
			countdownStick.text = Mathf.Floor (onstictimer).ToString ();
			gameObject.GetComponent<Rigidbody2D> ().gravityScale = 0.1f;
			jmpheight = 5f;
			playanim.SetBool ("fly", true);
			onstictimer -= Time.deltaTime;
			ground = true;
			jmp = false;
			if (CnInputManager.GetAxis ("Vertical") > 0.1) {
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (rd.velocity.x, CnInputManager.GetAxis ("Vertical") * speed);
			} else if(CnInputManager.GetAxis ("Vertical") < -0.1){
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (rd.velocity.x, CnInputManager.GetAxis ("Vertical") * speed);
			}
		}

		if (!push) {
			p_ins.playanim.SetBool ("push", false);
		}

		// Three collected keys hide the door and turn its first collider into a trigger, so the
		// player can pass through.
		if (key == 3) {
			door.SetActive (false);
			doorcol [0].GetComponent<Collider2D> ().isTrigger = true;
		}
		txtcoins.text = coins.ToString ();
		// The health bar reads health back through the saved value rather than from the field.
		PlayerPrefs.SetInt ("health",health);
		hbar.value = PlayerPrefs.GetInt ("health");
		playanim.SetInteger ("Health", health);
		// Escape pauses only while neither the game-over screen nor the next-level panel is
		// showing.
		if (Input.GetKeyDown (KeyCode.Escape) && !gameoverscreen.activeSelf && !levelDoor.ins_lvldoor.nextlvl.activeSelf) {
			onpause ();
		}
		// Death sets health to 1 so this branch runs only once instead of every frame; the wait
		// coroutine opens the game-over screen after one second.
		if (health <= 0) {
			deth.Play ();
			health = 1;
			playanim.SetInteger ("Health", health);
			GameController.ins_gamecnt.sound.PlayOneShot (ad [0],0.8f);
			StartCoroutine (wait ());
		} else if (timeleft <= 1) {
			if (health != 1) {
				health = 0;
			}
		} else {
			// Formats as minutes and seconds, e.g. 125.4 seconds left gives 02 and 05, shown as
			// 02:05.
			lifetime.text = "" + Mathf.Floor (timeleft / 60).ToString ("00") + ":" + Mathf.Floor (timeleft % 60).ToString ("00");
		}
		timeleft -= Time.deltaTime;
		// Switches to the last-seconds clip once, on the frame the time left drops under 20 s.
		if (timeleft < 20 && timeleft + Time.deltaTime >= 20) {
			GameController.ins_gamecnt.music3.Stop ();
			GameController.ins_gamecnt.music.Stop();
			GameController.ins_gamecnt.music.clip = ad [18];
			GameController.ins_gamecnt.music.Play ();
		}


		// While the cross is held, it follows the hand and its countdown runs; at 0 the flag
		// clears and the timer resets to 20 for the next use.
		if (crossinhand && dummycross != null) {
			countdowntCross.text = Mathf.Floor (hascrosstimer).ToString ();
			dummycross.transform.position = playerhand.transform.position;
			hascrosstimer -= Time.deltaTime;
			if (hascrosstimer <= 0f) {
				crossinhand = false;
				countdowntCross.gameObject.SetActive (false);
				hascrosstimer = 20f;
			}
		
			Destroy (dummycross, 20.1f);
		}
		// The shield follows the player; once its object is gone, shieldon goes false, and puch
		// checks that flag before taking damage.
		if (shieldon && tempshiled != null) {
			tempshiled.transform.position = transform.position;
			Destroy (tempshiled, 20f);
		}
		if (tempshiled == null) {
			shieldon = false;
		}
		// When the stick time runs out, flying ends, jump height and gravity return to their
		// stored values, and the timer is reset to 20 for the next use.
		if (onstictimer <= 0) {
			playeronstick = false;
			onstictimer = 20f;
			jmpheight = old;
			countdownStick.gameObject.SetActive (false);
			Destroy (dummystick);
			countdownStick.gameObject.SetActive (false);
			rd.gravityScale = oldGscale;

		}
		// Away from the ladder, stick and air flow, gravity and the climb flags are restored every
		// frame; on a ladder or in air flow, ground stays true so the walking branch keeps
		// working.
		if (!onladdr && !playeronstick && !onairflow) {
			playanim.SetBool ("onclimb", false);
			rd.isKinematic = false;
			playanim.SetBool ("onladder", false);
			rd.gravityScale = oldGscale;
			climbjump = true;
			playanim.SetBool ("fly", false);
		} else if (!playeronstick) {
			ground = true;
			playanim.SetBool ("fly", false);
		}
	}
	void FixedUpdate()
	{

	}
	void LateUpdate()
	{
		// Taken after every Update of the frame, so the next health < oldhealth test sees only the
		// damage taken since then.
		oldhealth = health;
		// While on a moving platform the player is pinned to the platform position plus the offset
		// from the last contact, so it rides along.
		if (target != null)
			transform.position = target.transform.position + offset;
	}

	public void footstep()
	{
		// Plays the step clip only when grounded, so no footstep sounds play in mid-air.
		if (ground) {
			GameController.ins_gamecnt.sound.PlayOneShot (ad [16], 0.5f);
		}
	}
	/// <summary>
	/// Toggles the card panel; opening it also gives it a short punch-scale effect.
	/// </summary>
	public void showcard()
	{
		if(showcards == false)
		{
			cards.SetActive (true);
			iTween.PunchScale (cards, iTween.Hash ("x", 0.1f, "y", 0.1f, "time", 0.5f));
			showcards = true;
		}else{
			cards.SetActive (false);
			showcards = false;
		}
	}
	/// <summary>
	/// Jumps only when jmp is set and the player is not on the stick; velocity becomes (0,
	/// jmpheight), so horizontal speed is dropped, and jmp stays false until it is set again.
	/// </summary>
	public void onjump()
	{
		if (jmp) {
			if (!playeronstick) {
				p_ins.playanim.SetFloat ("jmphight", 1);
				GameController.ins_gamecnt.sound.PlayOneShot (ad [3], 1);
				rd.velocity = new Vector2 (0, jmpheight);
				jmp = false;
			}
		}
	}
	/// <summary>
	/// Hides the controls and HUD, switches the music to the pause clip and freezes time with
	/// timeScale 0; onresume undoes each of these steps.
	/// </summary>
	public void onpause()
	{
		GameController.ins_gamecnt.Showfulladd ();
		GameController.ins_gamecnt.rewardaction = false;
		GameController.ins_gamecnt.music.Pause ();
		GameController.ins_gamecnt.music3.Pause ();
		GameController.ins_gamecnt.music2.Pause ();
		GameController.ins_gamecnt.sound.PlayOneShot (ad [4],1);
		GameController.ins_gamecnt.music.clip = ad [2];
		GameController.ins_gamecnt.music.Play ();
		Controlls.SetActive (false);
		DisplyStuff.SetActive (false);
		gameoverscreen.SetActive (false);
		cards.SetActive (false);
		pausemenu.SetActive (true);
		Time.timeScale = 0f;
	}
	public void onresume()
	{ 
		
		// Stops the pause clip before the level music comes back on the same source.
		GameController.ins_gamecnt.music.Pause ();
		pausemenu.SetActive (false);
		Controlls.SetActive (true);
		DisplyStuff.SetActive (true);
		gameoverscreen.SetActive (false);
		cards.SetActive (false);
		Time.timeScale = 1;
		GameController.ins_gamecnt.music2.PlayDelayed (1);
		GameController.ins_gamecnt.music2.Play ();
		GameController.ins_gamecnt.music3.PlayDelayed (2);
		GameController.ins_gamecnt.music3.Play ();
		GameController.ins_gamecnt.music.clip = ad [6];
		GameController.ins_gamecnt.music.Play ();
	}

	/// <summary>
	/// Resets timeScale so the loaded menu does not start frozen after a pause.
	/// </summary>
	public void mainmenu()
	{
		GameController.ins_gamecnt.music.Stop ();
		Application.LoadLevel ("main");
		Time.timeScale = 1;
	}

	IEnumerator wait ()
	{
		yield return new WaitForSeconds (1);
		gameover ();
	}
	/// <summary>
	/// Freezes time, stops all three music sources and shows only the game-over screen.
	/// </summary>
	public void gameover()
	{
		print ("game over");
		GameController.ins_gamecnt.rewardaction = false;
		Time.timeScale = 0;
		GameController.ins_gamecnt.Showfulladd ();
		GameController.ins_gamecnt.music.Stop ();
		GameController.ins_gamecnt.music3.Stop();
		GameController.ins_gamecnt.music2.Stop ();
		lifetime.text = "00";
		Controlls.SetActive (false);
		DisplyStuff.SetActive (false);

		pausemenu.SetActive (false);
		cards.SetActive (false);
		gameoverscreen.SetActive (true);
		GameController.ins_gamecnt.sound.PlayDelayed(5);
		GameController.ins_gamecnt.sound.PlayOneShot (ad[7],1);
	}

	public void healthreawad()
	{
		GameController.ins_gamecnt.rewardaction = true;
	}

	/// <summary>
	/// Resets timeScale, then reloads the level named by the level door.
	/// </summary>
	public void onretry(GameObject current)
	{
		Time.timeScale = 1;
		Application.LoadLevel(levelDoor.ins_lvldoor.cmletedlvlname);
	}
	/// <summary>
	/// Spends one saved ice ball only if any are left; the ball spawns at the hand and is destroyed
	/// after 1.5 seconds.
	/// </summary>
	public void iball()
	{
		if (PlayerPrefs.GetInt ("iceball") > 0) {
			GameController.ins_gamecnt.sound.PlayOneShot (ad[14],1);
			GameObject ice =Instantiate (iceball, playerhand.transform.position, playerhand.transform.rotation);
			Destroy (ice, 1.5f);
			PlayerPrefs.SetInt ("iceball", PlayerPrefs.GetInt ("iceball") - 1);
		}
	}
	public void fball()
	{
		if (PlayerPrefs.GetInt ("fireball") > 0) {
			GameController.ins_gamecnt.sound.PlayOneShot (ad[14],1);
			GameObject ball =Instantiate (fireball, playerhand.transform.position, playerhand.transform.rotation);
			Destroy (ball, 1.5f);
			PlayerPrefs.SetInt ("fireball", PlayerPrefs.GetInt ("fireball") - 1);
		}
	}
	/// <summary>
	/// The witch spawns facing the same way as the player, with negative scale x meaning left, and
	/// is removed after 4 seconds.
	/// </summary>
	public void witchcomming()
	{
		if (PlayerPrefs.GetInt ("witch")>=1) {
			GameController.ins_gamecnt.sound.PlayOneShot(ad[5],1);
			GameController.ins_gamecnt.sound.PlayOneShot(ad[10],1);
			GameController.ins_gamecnt.sound.PlayOneShot(ad[11],1);
			if (transform.localScale.x < 0) {
				GameObject wl = Instantiate (witchleft, transform.position, witchleft.transform.rotation);
				Destroy (wl, 4f);
			} else {
				GameObject w = Instantiate (witch, transform.position, transform.rotation);
				Destroy (w, 4f);
			}
			witchno--;
			PlayerPrefs.SetInt ("witch", PlayerPrefs.GetInt ("witch") - 1);
		}
	}

	public void wizardcomming()
	{
		if (PlayerPrefs.GetInt ("wizard")>=1) {
			GameController.ins_gamecnt.sound.PlayOneShot(ad[5],0.5f);
			GameController.ins_gamecnt.sound.PlayOneShot(ad[12],1);
			GameController.ins_gamecnt.sound.PlayOneShot(ad[13],1);
			if (transform.localScale.x < 0) {
				GameObject wl = Instantiate (Wizardleft, transform.position, Wizardleft.transform.rotation);
				Destroy (wl, 2f);
			} else {
				GameObject w = Instantiate (Wizard, transform.position, transform.rotation);
				Destroy (w, 2f);
			}
			wizardno--;
			PlayerPrefs.SetInt ("wizard", PlayerPrefs.GetInt ("wizard") - 1);
		}
	}

	/// <summary>
	/// Only one cross can be held at a time; one saved cross is spent and the timing runs in
	/// Update.
	/// </summary>
	public void oncross()
	{
		if (PlayerPrefs.GetInt ("cross")>=1 && !crossinhand) {
			PlayerPrefs.SetInt ("cross", PlayerPrefs.GetInt ("cross") - 1);
			countdowntCross.gameObject.SetActive (true);
			crossinhand = true;
			dummycross = Instantiate (holycross, playerhand.transform.position, holycross.transform.rotation);
		}
	}

	/// <summary>
	/// The stick cannot start on a ladder; this only sets the flag, and Update applies the lower
	/// gravity, the flight input and the countdown.
	/// </summary>
	public void flyingstick()
	{
		if (PlayerPrefs.GetInt ("stick")>=1 && !playeronstick && !onladdr) {
			PlayerPrefs.SetInt ("stick", PlayerPrefs.GetInt ("stick") - 1);
			countdownStick.gameObject.SetActive (true);

			playeronstick = true;
			playanim.SetBool ("fly", true);
		
		}
	}
	public void selecteffect(Button b)
	{
		iTween.PunchPosition(b.gameObject,iTween.Hash("y",20,"time",1));
	}
	GameObject target;
	Vector3 offset;
	/// <summary>
	/// Records the platform and the player's offset from it on every contact frame; LateUpdate uses
	/// both to carry the player.
	/// </summary>
	void OnCollisionStay2D(Collision2D cd)
	{
		if (cd.gameObject.tag == "movingplatforme") {
			target = cd.gameObject;
			offset = transform.position - cd.transform.position;
		}
	}

	void OnCollisionExit2D(Collision2D cd)
	{
		if (cd.gameObject.tag == "movingplatforme") {
			target = null;
		}
	}
	/// <summary>
	/// Freezes time before the GameController opens the store.
	/// </summary>
	public void store_open(GameObject gob)
	{
		Time.timeScale = 0;
		GameController.ins_gamecnt.onStore (gob);
	}
}
