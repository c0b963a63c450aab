/*
 * Animates a UI element: with buttonStart it slides in from an offset along the chosen axis, and
 * with buttonStay it starts a looping scale punch every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class uianimation : MonoBehaviour {
	public string AxisToMove;
	public float MoveDistence;
	public float time;
	public bool buttonStart;
	public bool buttonStay;
	public float punchX;
	public float punchY;
	public float PunchTime;
	float temppos;
	void Start () {
		// The start point lies to the left for x and above for y; e.g. x = 300 with MoveDistence
		// 100 slides in from 200.
		if (buttonStart == true) {
			if (AxisToMove == "x") {
				temppos = this.gameObject.transform.position.x - MoveDistence;

			}
			if (AxisToMove == "y") {
				temppos = this.gameObject.transform.position.y + MoveDistence ;
			}

			iTween.MoveFrom (this.gameObject, iTween.Hash (AxisToMove, temppos, "easetype", iTween.EaseType.easeInOutBack,"time",time));
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(buttonStay == true)
		{
			iTween.PunchScale (this.gameObject, iTween.Hash ("x", punchX,"y",punchY,"looptype", iTween.LoopType.pingPong,"time",PunchTime));
		}
	}
}
