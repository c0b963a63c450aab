/*
 * Drives the main menu. Awake shows only the main screen. Start shows the coin total, plays menu
 * music, resets timeScale and sets the sound and music toggles from PlayerPrefs. After that,
 * Update writes the toggle states back to PlayerPrefs and to GameController's mute flags every
 * frame, refreshes the coins and reward text, and maps Escape to back. Reward, settings and store
 * navigation record the screen they hide in oldscreen, so back can restore it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	public static MainMenu insm;
	public string Startinglvl;

	public Text txtcoins;
	public Text wtime;
	/// <summary>
	/// While true, Update shows "Get Reward" and onrewar pays out; onrewar clears it.
	/// </summary>
	public bool reward;
	float h,m,s;
	public AudioClip mainadd,btn;
	public GameObject rewardcanvas;
	public string rewardtime;
	public AudioClip tick;
	public GameObject settingscreen;
	public Toggle soundon;
	public Toggle musicon;
	public GameObject mainscreen;
	public GameObject store;
	/// <summary>
	/// The screen hidden by the last reward, settings or store navigation; back reactivates it.
	/// </summary>
	GameObject oldscreen;


	void Awake()
	{
		insm = this;
		mainscreen.SetActive (true);
		store.SetActive (false);
		settingscreen.SetActive (false);
		rewardcanvas.SetActive (false);
	}
	// Use this for initialization
	void Start () {
		txtcoins.text = PlayerPrefs.GetInt ("totalcoins").ToString ();
		GameController.ins_gamecnt.music.clip = mainadd;
		GameController.ins_gamecnt.music.Play ();
		Time.timeScale = 1;
		// Only a stored 1 turns the toggle on; 0 or a missing key leaves it off.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			soundon.isOn = true;
		} else {
			soundon.isOn = false;
		}
		if (PlayerPrefs.GetInt ("music") == 1) {
			musicon.isOn = true;
			
		} else {
			musicon.isOn = false;
		}
		FBInitScript.insta.LogScreen("MainMenu");
	}
	void Update()
	{
		// When reward is true, this text is replaced later in the same frame by "Get Reward".
		wtime.text = rewardtime;
		// From here on the toggles are the source of truth, rewritten to PlayerPrefs every frame.
		if (soundon.isOn) {

			GameController.ins_gamecnt.sound.mute = false;
			PlayerPrefs.SetInt ("sound", 1);

		} else {
			PlayerPrefs.SetInt ("sound",0);
			GameController.ins_gamecnt.sound.mute = true;
		}
		if (musicon.isOn) {
			
			PlayerPrefs.SetInt ("music",1);
			GameController.ins_gamecnt.music.mute = false;
		} else {
			PlayerPrefs.SetInt ("music",0);
			GameController.ins_gamecnt.music.mute = true;
		}
		// reward detaction---------------------
		txtcoins.text = PlayerPrefs.GetInt ("totalcoins").ToString ();
		if (reward) {
			wtime.text = "Get Reward";
		
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			back ();
		}
	}

	public void onclickrewad(GameObject Current)
	{
		oldscreen = Current;
		Current.SetActive (false);
		GameController.ins_gamecnt.sound.PlayOneShot (btn, 0.3f);
		rewardcanvas.SetActive (true);
	}


	public void onclikplay()
	{
		PlayerPrefs.SetInt ("lvl1",1);
		GameController.ins_gamecnt.sound.PlayOneShot (btn, 0.3f);
		GameController.ins_gamecnt.music.Stop ();
		Application.LoadLevel ("lvlselect");
	}
	//----------------------------
	public void onrewar()
	{
		GameController.ins_gamecnt.sound.PlayOneShot (btn, 0.3f);
		if (reward) {
			
			// Adds 20 coins and resets GameController's timevalue to AllowRewardAfter, which
			// starts the next wait.
			int coins = PlayerPrefs.GetInt ("totalcoins") + 20;
			PlayerPrefs.SetInt ("totalcoins", coins);
			reward = false;
			GameController.ins_gamecnt.timevalue = GameController.ins_gamecnt.AllowRewardAfter;
		}

	}

	public void back()
	{
		GameController.ins_gamecnt.sound.PlayOneShot (btn, 0.3f);

		// On the main screen, back quits. Elsewhere it closes every overlay and reopens oldscreen,
		// so one of the navigation methods must have set oldscreen first.
		if (mainscreen.activeSelf) {
			Application.Quit ();
			Debug.Log ("Appliction  quit ");
		} else if (mainscreen.activeSelf == false) {
			rewardcanvas.SetActive (false);
			settingscreen.SetActive (false);
			GameController.ins_gamecnt.store.SetActive (false);
			oldscreen.SetActive (true);
		}

	}
	public void onsettings(GameObject current)
	{
		oldscreen = current;
		current.SetActive(false);
		GameController.ins_gamecnt.sound.PlayOneShot (btn, 0.3f);
		settingscreen.SetActive (true);
	}
	public void rewardclick(GameObject Current)
	{
		// This hides Current without recording it in oldscreen, unlike the other navigation
		// methods.
		Current.SetActive (false);
		GameController.ins_gamecnt.sound.PlayOneShot (btn, 0.3f);
		GameController.ins_gamecnt.getmorecoins (Current);
	}
	public void ticktoggle()
	{
		GameController.ins_gamecnt.sound.PlayOneShot (tick, 0.3f);
	}
	public void sound()
	{
		GameController.ins_gamecnt.sound.PlayOneShot (btn, 0.3f);
	}
	public void onStore(GameObject current)
	{
		oldscreen = current;
		GameController.ins_gamecnt.onStore (current);
		GameController.ins_gamecnt.sound.PlayOneShot (btn, 0.3f);
	}
}
