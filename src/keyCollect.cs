using UnityEngine;
using UnityEngine.UI;

// key collection when played by player
public class keyCollect : MonoBehaviour {
    public GameObject keysm;                   // show to ui key image
    public AudioClip keysound;
    GameObject keypos;                         // get position of key collided and have to collect
    int hit = 1;
    // Use this for initialization
    //-------------
	void Start () {
        // show key image when played start
        //--------------
        keypos = GameObject.Find("key_pos");
        Color color = keysm.GetComponent<Image>().color;
        color.a = 0.4f;
        keysm.GetComponent<Image>().color = color;

	}
	
    
	
	// Update is called once per frame
	//----------------
	void Update () {
        // bounce key that given to the level
        //------------------
        iTween.PunchPosition(gameObject, iTween.Hash("y", 0.5f, "looptype", iTween.LoopType.pingPong, "time", 2f));
	}

    // on key hit 
    //--------------
    void OnTriggerEnter2D(Collider2D cd) {

        //active when player hit key
        //-------------
        if (cd.gameObject.tag == "Player")
        {
            // show on key collection from ui
            //-------------
            hit--;
            // Disabling the collider first stops a second trigger while the key flies to the UI
            // and waits to be destroyed.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            Debug.Log("key trigger");
            GameController.ins_gamecnt.sound.PlayOneShot(keysound, 0.8f);
            // key moving to ui (to add key)
            //-----------
            iTween.MoveTo(gameObject, iTween.Hash("y", keypos.transform.position.y, "x", keypos.transform.position.x, "time", 1f));
            // Raising alpha from the 0.4 set in Start to 1 marks the key as collected in the UI.
            Color color = keysm.GetComponent<Image>().color;
            color.a = 1f;
            keysm.GetComponent<Image>().color = color;
            iTween.PunchScale(keysm, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 0.8f));
            // destroy key
            //-------------
            Destroy(gameObject, 0.6f);
            // display at ui that keys has been got
            //----------
            keysm.SetActive(true);
            // hit starts at 1, so after the first decrement it is 0 and the key counts; the
            // disabled collider keeps later entries from running.
            if (hit > -1)
            {  
                // increase player keys number by 1
                //-------------
                player.p_ins.key++;
            }
            Debug.Log("key added");
        }
    }
}
