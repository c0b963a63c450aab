/*
 * Moves the ghost object me. It patrols horizontally at speed and turns around on obstacle
 * triggers. When the player is within a square of half-width arearage around this transform, it
 * chases the player instead. Each frame it clears and recomputes the Ghost's playerinarea, which
 * gates both patrol here and firing in Ghost. Facing is set by the sign of me's x scale.
 */
using UnityEngine;

public class MovingScript : MonoBehaviour {
	public bool right;
	public bool left;
	public float speed;
	public GameObject me;
	private Rigidbody2D rd;
	public float arearage;
	bool freez;
	/// <summary>
	/// Original x scale: +scaleX faces right and -scaleX faces left.
	/// </summary>
	float scaleX;
	// Use this for initialization
	void Start () {
		rd = me.GetComponent<Rigidbody2D> ();
		right = true;
		scaleX = me.transform.localScale.x;
	}
	
	// Update is called once per frame
	void Update () {




		// The patrol branches read playerinarea as last computed, so they run only in frames after
		// the player was outside the square.
		if (right == true && me.GetComponent<Ghost>().playerinarea == false) {
			me.transform.localScale = new Vector3 (scaleX, me.transform.localScale.y, me.transform.localScale.z);
			rd.velocity = new Vector2 (speed, 0);
			left = false;
		}
		if (left == true && me.GetComponent<Ghost>().playerinarea == false) {
			me.transform.localScale = new Vector3 (scaleX*-1, me.transform.localScale.y, me.transform.localScale.z);
			rd.velocity = new Vector2 (-speed, 0);
			right = false;
		}


		// Cleared each frame and set again below only while the player is inside the square, so leaving
		// it up or down also stops the chase.
		me.GetComponent<Ghost>().playerinarea = false;
		// The square is checked on both axes. Example with arearage 8: a player 3 units left and 2
		// above is inside, so velocity becomes -speed.
		if (player.p_ins.gameObject.transform.position.x <= transform.position.x && player.p_ins.gameObject.transform.position.x >= transform.position.x - arearage) {
				if(player.p_ins.gameObject.transform.position.y <=transform.position.y)
				{
					if(player.p_ins.gameObject.transform.position.y>= transform.position.y - arearage)
					{
						me.GetComponent<Ghost>().playerinarea = true;
						
						// The ghost turns to face the player only when more than 5 units away
						// horizontally. Closer in it still moves toward the player but keeps its
						// facing.
						if(player.p_ins.gameObject.transform.position.x <= transform.position.x - 5)
						{
							me.transform.localScale = new Vector3 (scaleX*-1, me.transform.localScale.y, me.transform.localScale.z);
						}
						rd.velocity = new Vector2 (-speed, 0);
						right = true;
					
					}
				}else if(player.p_ins.gameObject.transform.position.y >=transform.position.y)
				{
					if(player.p_ins.gameObject.transform.position.y <= transform.position.y + arearage)
					{
						me.GetComponent<Ghost>().playerinarea = true;
						
						if(player.p_ins.gameObject.transform.position.x <= transform.position.x - 5)
						{
							me.transform.localScale = new Vector3 (scaleX*-1, me.transform.localScale.y, me.transform.localScale.z);
						}
						rd.velocity = new Vector2 (-speed, 0);
						right = true;
					}
				}
		}else if (player.p_ins.gameObject.transform.position.x >= transform.position.x && player.p_ins.gameObject.transform.position.x <= transform.position.x + arearage) {
				if(player.p_ins.gameObject.transform.position.y <=transform.position.y)
				{
					if(player.p_ins.gameObject.transform.position.y>= transform.position.y - arearage)
					{
						me.GetComponent<Ghost>().playerinarea = true;
						if(player.p_ins.gameObject.transform.position.x >= transform.position.x + 5)
						{
							me.transform.localScale = new Vector3 (scaleX, me.transform.localScale.y, me.transform.localScale.z);
						}
						// Chasing right sets left, and chasing left sets right. These are the
						// flags the patrol branches use once the player leaves.
						rd.velocity = new Vector2 (speed, 0);
						left = true;
						
					}
				}else if(player.p_ins.gameObject.transform.position.y >=transform.position.y)
				{
					if(player.p_ins.gameObject.transform.position.y <= transform.position.y + arearage)
					{
						me.GetComponent<Ghost>().playerinarea = true;
						if(player.p_ins.gameObject.transform.position.x >= transform.position.x + 5)
						{
							me.transform.localScale = new Vector3 (scaleX, me.transform.localScale.y, me.transform.localScale.z);
						}
						rd.velocity = new Vector2 (speed, 0);
						left = true;
					}
				}
		}else{
			me.GetComponent<Ghost>().playerinarea = false;
			return;
		}
	}
	void OnTriggerEnter2D(Collider2D cd)
	{
		// This only swaps the direction flags; the next Update applies the matching scale and
		// velocity.
		if (cd.gameObject.tag == "ground" || cd.gameObject.tag == "box" || cd.gameObject.tag == "blade" || cd.gameObject.tag == "spike" || cd.gameObject.tag == "whitewallkers") {
			Debug.Log("Collide");
			if (right == true) {
				Debug.Log("left true done");
				left = true;
				right = false;



			} else {
				Debug.Log("right true done");
				right = true;
				left = false;
			}
		}

	}

}
