using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

// this class is for player completing the level and character starts new level
public class levelDoor : MonoBehaviour {
    public AudioClip lvlcomp;
    public string cmletedlvlname;     // restrat option required completed level name
    public string lvltag;             // next level goal tag to load
    bool islevelcompleted;            // is level completed done
    public ParticleSystem lvlcmp;     // particles for effect
    public GameObject nextlvl;        // show next level panel
    public Text coins;                // show total coins at end of level
    public Text c_coin;               // current coins
    public Text b_time;               // time bonus
    public Button Nextbtn;            // next level
    public static levelDoor ins_lvldoor;  // static refrence
    public int lvl21;                     // ui available level numbers for store
    public int lvl31;
    public int lvl41;
    // Use this for initialization
    //------------------
    void Awake()
    {
        ins_lvldoor = this;
        // Next stays disabled until the door trigger stores the unlock for lvltag.
        Nextbtn.interactable = false;
        
        // Storing the scene name lets retry reload this same level.
        cmletedlvlname = Application.loadedLevelName;
        Debug.Log(cmletedlvlname);
        
    }

    // Use this for initialization
    //------------------
    void Start () {
       
        islevelcompleted = false;
    }
	
	// Update is called once per frame
	//------------------
	void Update () {
	    // if on level complete enable
        //----------------
        if (islevelcompleted)
        {
            // Runs once per completion because islevelcompleted is cleared below in the same frame.
            GameController.ins_gamecnt.Showfulladd();
            GameController.ins_gamecnt.rewardaction = false;
            // enable next level pannel
            //----------------
            nextlvl.SetActive(true);
            // disable contrills
            player.p_ins.Controlls.SetActive(false);
            // disable visual displayed stuff
            player.p_ins.DisplyStuff.SetActive(false);
            // disable gameover screen
            player.p_ins.gameoverscreen.SetActive(false);
            // disable pausemenu
            player.p_ins.pausemenu.SetActive(false);
            player.p_ins.cards.SetActive(false);
            islevelcompleted = false;
            // freeze time
            //------------
            Time.timeScale = 0;
        }
        // after level copmleted show particles on doors trigger
        //--------
	    if (gameObject.GetComponent<Collider2D>().isTrigger)
        {
            // Plays every frame while the collider is a trigger.
            lvlcmp.Play();
        }
	}
    // if player collieded with doors trigger
    //---------------
    void OnTriggerEnter2D(Collider2D cd) {
        if (cd.gameObject.tag == "Player" && !Nextbtn.interactable)
        {
            // if collided run animation on level door from script
            StartCoroutine(levelcompleteanimation());
            // after displaying the animation show the level prompt
            GameController.ins_gamecnt.music.Stop();
            GameController.ins_gamecnt.music2.Stop();
            GameController.ins_gamecnt.music3.Stop();
            // get stored coins
            //---------
            int storedcoins = PlayerPrefs.GetInt("totalcoins");
            // get time left bonus
            //----------
            int secondsleft = (int)player.p_ins.timeleft;
       
            // Time bonus is a quarter of the seconds left, with integer division: 87 seconds gives
            // 21.
            b_time.text = " " + secondsleft/4;
            // adding all bonus together
            //------------
            int total = storedcoins + player.p_ins.coins+secondsleft/4;
            // displaying results
            //---------
            c_coin.text = " " + total;
            // Example: 900 stored, 40 collected and 87 seconds gives 900 + 40 + 21 = 961.
            coins.text = "Total Coins : " + total;
            Debug.Log("totalcoins :" + total);
            // storing total coins
            //--------
            PlayerPrefs.SetInt("totalcoins", total);
            // if world locked key on player game opend
            //-------
            if (PlayerPrefs.GetInt("world1", 0) == 0)
            {
                // Unlocks by crossing the threshold or when the next level is the chapter's first;
                // world2 needs 2500 and world3 5000.
                if (1000 <= PlayerPrefs.GetInt("totalcoins")||lvltag=="lvl21")
                {
                    PlayerPrefs.SetInt("world1", 1);
                    PlayerPrefs.SetInt("lvl21", 1);
                }
            }
            // same as above lines of code
            if (PlayerPrefs.GetInt("world2", 0) == 0)
            {
                if (2500 <= PlayerPrefs.GetInt("totalcoins")||lvltag=="lvl31")
                {
                    PlayerPrefs.SetInt("world2", 1);
                    PlayerPrefs.SetInt("lvl31", 1);
                }
            }
            // same as above lines of code
            if (PlayerPrefs.GetInt("world3", 0) == 0)
            {
                if (5000 <= PlayerPrefs.GetInt("totalcoins")||lvltag=="lvl41")
                {
                    PlayerPrefs.SetInt("world3", 1);
                    PlayerPrefs.SetInt("lvl41", 1);
                }
            }
            // unlock new level key on app open
            //-------
            PlayerPrefs.SetInt(lvltag, 1);
            // complete level so enable next level button
            Nextbtn.interactable = true;
            GameController.ins_gamecnt.sound.PlayOneShot(lvlcomp, 1f);
        }
    }
    // wait a moment then mark the level as completed
    //-----------------
    IEnumerator levelcompleteanimation() {
        // The 0.3 second delay lets the completion sound start before Update freezes time.
        yield return new WaitForSeconds(0.3f);
        islevelcompleted = true;
    }
    // next laod as per requirment
    //-----------------
    public void onnext() {
        // Loads only when lvltag was stored as unlocked.
        if (PlayerPrefs.GetInt(lvltag) == 1)
        {
            nextlvl.SetActive(false);
            // The completion panel set timeScale to 0, so it must go back to 1 before the next
            // scene.
            Time.timeScale = 1;
            Application.LoadLevel(lvltag);
        }
    }
    // reload same level
    //----------------
    public void onretry(GameObject current) {
        // Time is restored because game over and completion both set timeScale to 0.
        Time.timeScale = 1;
        Application.LoadLevel(cmletedlvlname);
    }
}
