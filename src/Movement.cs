/*
 * Each frame it can rotate the object by (x, y, z), move it along a sine path, and start a
 * punch-scale tween. In sine mode one axis swings around the position captured in Awake, while the
 * other drifts by a fixed step each frame.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	public float hspeed;
	public float vspeed;
	public float aptitude;
	public float x;
	public float y;
	public float z;
	public bool isrotate;
	public bool ismoving;
	public bool ispunching;
	public float punchX;
	public float punchY;
	public float time;
	public bool horizontal;
	private Vector3 temppos;
	private float ypos;
	private float xpos;
	// Use this for initialization
	void Awake () {
		// The base position is captured only if ismoving is already true at Awake.
		if (ismoving == true) {
			temppos = transform.position;
			ypos = temppos.y;
			xpos = temppos.x;
		}
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isrotate == true) {
			transform.Rotate (x, y, z);


		}
		if (ismoving == true) {
			if (horizontal == true) {
				temppos.y += vspeed;
				// With hspeed 2 and aptitude 3, x swings between xpos-3 and xpos+3 every π
				// seconds. realtimeSinceStartup ignores timeScale.
				temppos.x = xpos + Mathf.Sin (Time.realtimeSinceStartup * hspeed) * aptitude;

			} else {
				temppos.x += hspeed;
				temppos.y = ypos + Mathf.Sin (Time.realtimeSinceStartup * vspeed) * aptitude;
			}
			transform.position = temppos;
				
		}
		if (ispunching == true) {
			// A new punch tween is requested every frame while ispunching holds.
			iTween.PunchScale (gameObject, iTween.Hash ("x", punchX, "y", punchY, "looptype", iTween.LoopType.pingPong, "time", time));
		}

	}
}
