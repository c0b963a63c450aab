using UnityEngine;

// this script is for character for ladder climbing purpose
public class ladders : MonoBehaviour {

	// Use this for initialization
	//----------
	void Start () {
		
	}
	
	// Update is called once per frame
	//--------
	void Update () {
		
	}
    // is character collided with ladder trigger
    //------------
    void OnTriggerEnter2D(Collider2D cd) {
        // Entering the ladder turns off gravity and clears velocity so the player hangs in place
        // instead of falling.
        if (cd.gameObject.tag == "Player")
        {
            // player on ladder active
            //----------
            player.p_ins.onladdr = true;
            // ground contact inactive
            player.p_ins.ground = false;
            // block character horizontal movement and active vertical movement
            //----------
            player.p_ins.playanim.SetBool("onladder", true);
            // gravity block
            //----------
            player.p_ins.rd.gravityScale = 0;
            // freeze all velocity
            //----------
            player.p_ins.rd.velocity = Vector3.zero;
            
        
        }
    }

    // is character exist from triger
    //----------
    void OnTriggerExit2D(Collider2D cd) {
        // Only onladdr is cleared here; gravity and the onladder animation flag are left as set on
        // entry.
        if (cd.gameObject.tag == "Player")
        {
            // disable the ladder trigger
            //------------
            player.p_ins.onladdr = false;
        }
    }
}
