/*
 * Handles pickups touched by the Player. Each case branches on this object's own tag: it stores a
 * count in PlayerPrefs or on the player instance, plays a sound, and removes the pickup. The last
 * Awake to run is the one stored in ins_collect.
 */
using UnityEngine;

public class CollectObjects : MonoBehaviour {
    public AudioClip coin;
    public AudioClip hat;
    public AudioClip ball;
    public AudioClip cross;
    public AudioClip stick;
    public static CollectObjects ins_collect;
    GameObject coinpos;
    private int hit =1;
    // Use this for initialization
	void Awake () {
        ins_collect = this;
        // Coins fly to the object named "coinpos"; the coin case depends on it being in the scene.
        coinpos = GameObject.Find("coinpos");
    }
	void Start () {
	
	}
    // Update is called once per frame
    void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D cd){
		if (cd.gameObject.tag == "Player") {
			// hit starts at 1, so only the first Player contact gets through (0 > -1). Later
			// contacts before the object is gone drive hit negative and are ignored. Any tag not
			// listed still uses up that one hit.
			hit--;
			if (hit > -1) {
				switch (gameObject.tag) {
				case "iceball":
					// Each case disables a specific collider type, so the pickup must carry that
					// component for its tag.
					gameObject.GetComponent<CircleCollider2D> ().enabled = false;						
					GameController.ins_gamecnt.sound.PlayOneShot (ball, 1f);
					Destroy (gameObject);
					PlayerPrefs.SetInt ("iceball", PlayerPrefs.GetInt ("iceball") + 1);
					break;
				case "fireball":
					gameObject.GetComponent<PolygonCollider2D> ().enabled = false;						
					GameController.ins_gamecnt.sound.PlayOneShot (ball, 1f);
					Destroy (gameObject);
					PlayerPrefs.SetInt ("fireball", PlayerPrefs.GetInt ("fireball") + 1);
					break;
				case "cross":
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;						
					GameController.ins_gamecnt.sound.PlayOneShot (cross, 1f);
					PlayerPrefs.SetInt ("cross", PlayerPrefs.GetInt ("cross") + 1);
					Destroy (gameObject);
					break;
				case "stick":
					gameObject.GetComponent<CircleCollider2D> ().enabled = false;
					GameController.ins_gamecnt.sound.PlayOneShot (stick, 1f);
					PlayerPrefs.SetInt ("stick", PlayerPrefs.GetInt ("stick") + 1);
					Destroy (gameObject);
					break;
				case "coin":
					gameObject.GetComponent<CircleCollider2D> ().enabled = false;
					iTween.MoveTo (gameObject,iTween.Hash ("x",coinpos.transform.position.x, "y", coinpos.transform.position.y, "time", 1f));
					GameController.ins_gamecnt.sound.PlayOneShot (coin, 0.5f);
					// The coin is destroyed at 0.8 s, before its 1 s tween ends. This case raises
					// player.p_ins.coins, not a PlayerPrefs value.
					Destroy (gameObject, 0.8f);
					player.p_ins.coins ++;
					break;
				case "wizard":
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					GameController.ins_gamecnt.sound.PlayOneShot (hat, 1f);
					Debug.Log ("Wizard Hat add");
					player.p_ins.wizardno ++;
					PlayerPrefs.SetInt ("wizard", PlayerPrefs.GetInt ("wizard") + 1);
					Destroy (gameObject);
					break;
				case "witch":
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					GameController.ins_gamecnt.sound.PlayOneShot (hat, 1f);
					Debug.Log ("Witch Hat add");
					player.p_ins.witchno ++;
					PlayerPrefs.SetInt ("witch", PlayerPrefs.GetInt ("witch") + 1);
					Destroy (gameObject);
					break;

				case "shield":
					Debug.Log ("shield");
					player.p_ins.shieldon = true;
					// The shield prefab from the player is spawned at the colliding player's
					// position and kept in tempshiled.
					player.p_ins.tempshiled = Instantiate (player.p_ins.shield,cd.transform.position, cd.transform.rotation);
					Destroy (gameObject);
					break;
				}

			}
		}
	
	}
}
