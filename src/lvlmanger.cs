/*
 * Drives the level-select screen: it opens on a chapter panel, unlocks chapters from saved world
 * flags or the stored coin total, and locks or unlocks each level button from its saved key.
 * initilize reads and writes PlayerPrefs and sets the chapter buttons, unlock overlays, lock icons
 * and level buttons from them; Start runs it once and onback runs it again whenever the player
 * returns to the chapter panel. chapterSelect swaps in one of four level panels and points the
 * ScrollRect at its content, and levlselection loads the scene named after the pressed button.
 * Escape goes back one panel, or to the Main scene from the chapter panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// this script is for level selection at buttons on different chapters levels
public class lvlmanger : MonoBehaviour {
    // changeable things ++
    //--------------
    public AudioClip btn;                     // button sound
    /// <summary>
    /// Played once through the shared music source in Awake at half volume; levlselection and
    /// onback stop that source before loading another scene.
    /// </summary>
    public AudioClip backclip;                    // normal music
    /// <summary>
    /// Each entry is used as a PlayerPrefs key, where 1 means unlocked; it is index-aligned with
    /// locks, lvlbtn and isunlocked, so those arrays need at least as many entries as this one.
    /// </summary>
    public string[] lvltag;                   // levels name tags
    public GameObject[] locks;                // childs of az which is lock fto appear at top
    public Button[] lvlbtn;                   // levels buttons
    /// <summary>
    /// Filled in initilize from the saved keys, so any values set in the inspector are overwritten
    /// on Start.
    /// </summary>
    public bool[] isunlocked;                 // boolean array
    public GameObject chapselect;             // chapters select panel
    /// <summary>
    /// Indices 0 to 3 are the four chapters; chapterSelect shows one and hides the other three, and
    /// onback hides all four.
    /// </summary>
    public GameObject[] levelselect;          // four level select panel
    /// <summary>
    /// Same indexing as levelselect: entry i becomes the ScrollRect content when chapter i+1 opens.
    /// </summary>
    public RectTransform[] scrobble;           // four levels content to scroll left to right
    /// <summary>
    /// Matched by index with unlock; chapterSelect also tells them apart by the button names
    /// Chapter_1 to Chapter_4.
    /// </summary>
    public Button[] chapters;                  // four buttons chapters
    /// <summary>
    /// Shown for two seconds by the loading coroutine when a level button is pressed.
    /// </summary>
    public GameObject loadingSCR;
    /// <summary>
    /// Overlays for chapters 0 to 3, hidden once that chapter becomes available.
    /// </summary>
    public GameObject[] unlock;
    // Use this for initialization
    //-------------
    void Awake() {
        // Awake runs before Start, so every chapter except the first starts disabled and only
        // initilize can enable them again from the saved state.
        GameController.ins_gamecnt.music.PlayOneShot(backclip, 0.5f);
        // initialize
        //----------
        chapselect.SetActive(true);
        chapters[1].interactable = false;
        chapters[2].interactable = false;
        chapters[3].interactable = false;
        levelselect[0].SetActive(false);
    }

    // Use this for initialization
    //-------------
	void Start () {
        // Runs after Awake has reset the panels, so the saved unlocks are applied on top of the
        // locked defaults.
        initilize();

	}

    // initilize every plobbies after recreation
    //------------
    public void initilize()
    {
        // checking for worlds last level completed status
        chapters[0].interactable = true;
        // The first chapter never needs unlocking; its overlay is always hidden.
        unlock[0].SetActive(false);
        // A missing world1 key reads as 0, so on a fresh install the coin check decides; once the
        // flag is 1 the chapter stays open even if totalcoins later drops below the threshold.
        if (PlayerPrefs.GetInt("world1", 0) == 0)
        {
            // Example: a stored total of 1200 passes this 1000 check, so world1 becomes 1 and
            // lvl21 is unlocked as the first level of the second chapter; 999 leaves both
            // unchanged.
            if (1000 <= PlayerPrefs.GetInt("totalcoins"))
            {
                PlayerPrefs.SetInt("world1", 1);
                chapters[1].interactable = true;
                unlock[1].SetActive(false);
                // Setting the level key here lets the level loop below unlock the lvl21 button in
                // this same call.
                PlayerPrefs.SetInt("lvl21", 1);
            }
        }
        else if (PlayerPrefs.GetInt("world1") == 1)
        {
            // Covers a flag saved earlier, either by a previous run of this method or when a level
            // was finished with enough coins.
            chapters[1].interactable = true;
            unlock[1].SetActive(false);
        }
        // Same pattern as world1 with a 2500 threshold; the checks are independent, so 5000 coins
        // unlocks all three worlds in one pass.
        if (PlayerPrefs.GetInt("world2", 0) == 0)
        {
            if (2500 <= PlayerPrefs.GetInt("totalcoins"))
            {
                PlayerPrefs.SetInt("world2", 1);
                chapters[2].interactable = true;
                unlock[2].SetActive(false);
                PlayerPrefs.SetInt("lvl31", 1);
            }
        }
        else if (PlayerPrefs.GetInt("world2") == 1)
        {
            chapters[2].interactable = true;
            unlock[2].SetActive(false);
        }
        // Last threshold, 5000 coins, which unlocks chapter 4 and lvl41.
        if (PlayerPrefs.GetInt("world3", 0) == 0)
        {
            if (5000 <= PlayerPrefs.GetInt("totalcoins"))
            {
                PlayerPrefs.SetInt("world3", 1);
                chapters[3].interactable = true;
                unlock[3].SetActive(false);
                PlayerPrefs.SetInt("lvl41", 1);
            }
        }
        else if (PlayerPrefs.GetInt("world3") == 1)
        {
            chapters[3].interactable = true;
            unlock[3].SetActive(false);
        }

        // initilization on scripts on loadfield selection lvel
        //-----------
        for (int i = 0; i < lvltag.Length; i++)
        {
            // lock is workable
            if (PlayerPrefs.GetInt(lvltag[i]) == 1)
            {
                // GetInt returns 0 for a key never saved, so a level with no saved key stays
                // locked.
                isunlocked[i] = true;
            }
            else
            {
                isunlocked[i] = false;
            }
            // if level is unlocked
            if (isunlocked[i])
            {
                // An unlocked level hides its lock icon and enables its button; a locked one does
                // the reverse, so running this again after new unlocks updates the buttons.
                locks[i].SetActive(false);
                lvlbtn[i].interactable = true;
            }
            else
            {
                // if not aviable lock icon will appear at top and button will be disabled to clicj
                //-------------
                locks[i].SetActive(true);
                lvlbtn[i].interactable = false;
            }
        }
    }

    // Update is called once per frame
    //------------
    void Update () {
        // if screen key pressd
        //-------------
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is also the Android back key, so the hardware back button follows the same
            // path as the on-screen back button.
            onback();
        }
	}

    // on level button clicked
    //-------------
    public void levlselection(Button b) {
        // The loading panel and click sound start before the switch, so they run even for a button
        // whose name matches no case.
        StartCoroutine(loading());
        GameController.ins_gamecnt.sound.PlayOneShot(btn, 0.3f);
        // The scene to load is chosen by the pressed button's GameObject name, so each level
        // button has to be named exactly like a scene in the build list, lvl1 to lvl50.
        switch (b.name)
        {
            case "lvl1":
                // The menu music is stopped before each load so it does not carry into the level.
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl1");
                break;
            case "lvl2":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl2");
                break;
            case "lvl3":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl3");
                break;
            case "lvl4":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl4");
                break;
            case "lvl5":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl5");
                break;
            case "lvl6":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl6");
                break;
            case "lvl7":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl7");
                break;
            case "lvl8":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl8");
                break;
            case "lvl9":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl9");
                break;
            case "lvl10":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl10");
                break;
            case "lvl11":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl11");
                break;
            case "lvl12":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl12");
                break;
            case "lvl13":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl13");
                break;
            case "lvl14":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl14");
                break;
            case "lvl15":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl15");
                break;
            case "lvl16":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl16");
                break;
            case "lvl17":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl17");
                break;
            case "lvl18":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl18");
                break;
            case "lvl19":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl19");
                break;
            case "lvl20":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl20");
                break;
            case "lvl21":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl21");
                break;
            case "lvl22":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl22");
                break;
            case "lvl23":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl23");
                break;
            case "lvl24":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl24");
                break;
            case "lvl25":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl25");
                break;
            case "lvl26":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl26");
                break;
            case "lvl27":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl27");
                break;
            case "lvl28":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl28");
                break;
            case "lvl29":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl29");
                break;
            case "lvl30":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl30");
                break;
            case "lvl31":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl31");
                break;
            case "lvl32":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl32");
                break;
            case "lvl33":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl33");
                break;
            case "lvl34":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl34");
                break;
            case "lvl35":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl35");
                break;
            case "lvl36":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl36");
                break;
            case "lvl37":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl37");
                break;
            case "lvl38":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl38");
                break;
            case "lvl39":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl39");
                break;
            case "lvl40":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl40");
                break;
            case "lvl41":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl41");
                break;
            case "lvl42":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl42");
                break;
            case "lvl43":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl43");
                break;
            case "lvl44":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl44");
                break;
            case "lvl45":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl45");
                break;
            case "lvl46":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl46");
                break;
            case "lvl47":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl47");
                break;
            case "lvl48":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl48");
                break;
            case "lvl49":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl49");
                break;
            case "lvl50":
                GameController.ins_gamecnt.music.Stop();
                Application.LoadLevel("lvl50");
                break;
            // Unknown names load nothing; the loading panel still shows and hides itself after two
            // seconds.
            default:
                break;
        
        }
    }
    // loading screen
    //---------
    IEnumerator loading() {
        loadingSCR.SetActive(true);
        // WaitForSeconds uses scaled time, so the panel stays up only while Time.timeScale is
        // above zero.
        yield return new WaitForSeconds(2f);
        loadingSCR.SetActive(false);
    }
    // back button
    //--------------
    public void onback() {
        // The chapter panel is visible at the top menu level; when it is hidden a level panel is
        // open, so back returns one step instead of leaving the screen.
        if (!chapselect.activeSelf)
        {
          // Refreshes the unlock state before the chapter panel reappears, so chapters unlocked
          // since Start become selectable.
          initilize();
            levelselect[0].SetActive(false);
            levelselect[1].SetActive(false);
            levelselect[2].SetActive(false);
            levelselect[3].SetActive(false);
        chapselect.SetActive(true);
        }
        else
        {
            // Stops the menu music before the main scene loads.
            GameController.ins_gamecnt.music.Stop();
            Application.LoadLevel("Main");
        }
    }
    // chapter selection
    //------------
    public void chapterSelect(Button btnchapter) {
        // Chapter 1 opens only after its first level key is saved as 1; a chapter whose condition
        // fails does nothing, with no sound and no panel change.
        if (PlayerPrefs.GetInt(lvltag[0]) == 1&&btnchapter.name=="Chapter_1")
        {
            GameController.ins_gamecnt.sound.PlayOneShot(btn, 0.3f);
            chapselect.gameObject.SetActive(false);
            levelselect[0].SetActive(true);
            levelselect[1].SetActive(false);
            levelselect[2].SetActive(false);
            levelselect[3].SetActive(false);
            // Needs a ScrollRect on this same GameObject; swapping its content makes the one
            // shared scroll view move the chosen chapter's levels.
            gameObject.GetComponent<ScrollRect>().content = scrobble[0];

        }
        else if (PlayerPrefs.GetInt("world1", 0) == 1&&btnchapter.name=="Chapter_2")
        {
            GameController.ins_gamecnt.sound.PlayOneShot(btn, 0.3f);
            chapselect.gameObject.SetActive(false);
            levelselect[1].SetActive(true);
            levelselect[0].SetActive(false);
            levelselect[2].SetActive(false);
            levelselect[3].SetActive(false);
            gameObject.GetComponent<ScrollRect>().content = scrobble[1];

        }
        else if (PlayerPrefs.GetInt("world2", 0) == 1&&btnchapter.name=="Chapter_3")
        {
            GameController.ins_gamecnt.sound.PlayOneShot(btn, 0.3f);
            chapselect.gameObject.SetActive(false);
            levelselect[2].SetActive(true);
            levelselect[1].SetActive(false);
            levelselect[0].SetActive(false);
            levelselect[3].SetActive(false);
            gameObject.GetComponent<ScrollRect>().content = scrobble[2];

        }
        else if (PlayerPrefs.GetInt("world3", 0) == 1&&btnchapter.name=="Chapter_4")
        {
            GameController.ins_gamecnt.sound.PlayOneShot(btn, 0.3f);
            chapselect.gameObject.SetActive(false);
            levelselect[3].SetActive(true);
            levelselect[1].SetActive(false);
            levelselect[0].SetActive(false);
            levelselect[2].SetActive(false);
            gameObject.GetComponent<ScrollRect>().content = scrobble[3];

        }
    }

}
