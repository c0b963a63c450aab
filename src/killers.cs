using UnityEngine;

// this script is for killers in game that which player can damage health
public class killers : MonoBehaviour {
    public AudioClip herts;                  // play when hit by killer
    public int damage;
    public GameObject iceblade;              // damage model that instantiate after destroying 
    public bool isfreez;                     // is blade has freezed background
    public Vector3 old;                      // blade positions stored
    /// <summary>
    /// Each killer overwrites this in Start, so it points at whichever killer started last.
    /// </summary>
    public static killers in_k;              // refrence
    public bool audio;                       // if audio on
    bool hit;                               // scripts collidation chekcer

	// Use this for initialization
    //-------------
	void Start () {
        in_k = this;
        if (audio)
        {
            // A stored sound value of 0 mutes this source; any other value, including a missing
            // key, plays it.
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                GetComponent<AudioSource>().mute = true;
            }
            else
            {
                GetComponent<AudioSource>().Play();
            }
        }
        
	}

    // Update is called once per frame
    //------------
    void Update() {

        // Health at or below 1 silences this hazard's own looping audio.
        if (player.p_ins.health <= 1 && audio)
        {
            GetComponent<AudioSource>().mute = true;
        }
        // if blade is frozen replace it with an ice blade at its last position
        //------------
        if (isfreez)
        {
            // Spawns at the position saved in LateUpdate of the previous frame, since this frame's
            // transform may already have moved.
            GameObject ice=Instantiate(iceblade, old,this.transform.rotation);
            ice.transform.parent = gameObject.transform.parent;
            ice.transform.localScale = transform.localScale;
            // Copying sorting order and colour keeps the ice blade layered and tinted like the
            // blade it replaces.
            ice.GetComponent<SpriteRenderer>().sortingOrder = GetComponent<SpriteRenderer>().sortingOrder;
            ice.GetComponent<SpriteRenderer>().color = GetComponent<SpriteRenderer>().color;
            // Destroying the blade makes the swap happen once; isfreez is not read again after
            // this frame.
            Destroy(gameObject);
        }

        // Stops the hazard sound once the game over screen is showing.
        if (gameObject != null && gameObject.GetComponent<AudioSource>() != null && player.p_ins.gameoverscreen.activeSelf)
        {
            GetComponent<AudioSource>().Stop();
            
        }
	}

    // late update old position is not updated due to its available in lateupdate so it can access at later stage
    //--------
    void LateUpdate() {
        // Stored after all Update calls so the next frame's freeze check uses the last settled
        // position.
        old = transform.position;
    }


    // on collider enter
    //--------
    void OnCollisionEnter2D(Collision2D colli) {

        // if player hit killer then set hit to true
        //-------
        if (colli.gameObject.tag == "Player" && !hit) {
            // hit guards against repeated damage from the same contact; it is cleared only in
            // OnCollisionExit2D.
            hit = true;
            // if game object is blade
            //---------
            if (gameObject.tag == "Blade")
            {
                // The three tag branches run the same steps; only the tag test differs.
                GameController.ins_gamecnt.sound.PlayOneShot(herts, 1f);
                // if character does not have shield
                //----------
                if (!player.p_ins.shieldon)
                {
                    // hit player health
                    //------------
                    player.p_ins.health -= damage;
                }
              
                // special case becasue shield effect time is over so this case is on
                //--------------
                if (player.p_ins.health == 30)
                {

                    // stop timer
                    //-------------
                    Time.timeScale = 0;
                    // player death
                    //------------
                    onhelthdown();

                }
            }
            else
                // if game object is spikes
                //------------
                if (gameObject.tag == "spikes")
                {
                    GameController.ins_gamecnt.sound.PlayOneShot(herts, 1f);
                    // all similiar to above if block info
                    //-------
                    if (!player.p_ins.shieldon)
                    {
                        // hit player health
                        //------------
                        player.p_ins.health -= damage;
                    }
                   
                    // special case becasue shield effect time is over so this case is on
                    //--------------
                    if (player.p_ins.health == 30)
                    {

                        // stop timer
                        //-------------
                        Time.timeScale = 0;
                        // player death
                        //------------
                        onhelthdown();

                    }
                }
                else
                {
                    GameController.ins_gamecnt.sound.PlayOneShot(herts, 1f);
                    // all similiar to above if block info
                    //--------
                    if (!player.p_ins.shieldon)
                    {
                        // hit player health
                        //------------
                        player.p_ins.health -= damage;
                    }
                    
                    // special case becasue shield effect time is over so this case is on
                    //--------------
                    if (player.p_ins.health == 30)
                    {
                        
                            // stop timer
                            //-------------
                            Time.timeScale = 0;
                            // player death
                            //------------
                            onhelthdown();
                       
                    }
                }
        }
    }

    // collider exist
    //--------
    void OnCollisionExit2D(Collision2D cd) {
        // if hit by player then set hit to false for next time
        //---------------
        if (cd.gameObject.tag == "Player")
        {
            // Resetting here lets the next separate touch deal damage again.
            hit = false;
        }
    }

    // if player health finish on contact killer bounce back on bounds and gameover screen actvie
    //---------
    public void onhelthdown()
    {
        // Exactly 30 chooses the first music path and sets rewardaction; any other health plays
        // clip 6 and music3 instead.
        if (player.p_ins.health == 30)
        {
            GameController.ins_gamecnt.music3.Stop();
            GameController.ins_gamecnt.music.Stop();
            GameController.ins_gamecnt.music.clip = player.p_ins.ad[17];
            GameController.ins_gamecnt.music.Play();
            GameController.ins_gamecnt.rewardaction = true;
        }
        else
        {
            GameController.ins_gamecnt.music3.Play();
            GameController.ins_gamecnt.music.Stop();
            GameController.ins_gamecnt.music.clip = player.p_ins.ad[6];
            GameController.ins_gamecnt.music.Play();
        }


    }

}
