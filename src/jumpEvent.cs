using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// jump event when user press on button from UI
public class jumpEvent : MonoBehaviour, IPointerDownHandler {
	#region IPointerDownHandler implementation

    // UI button press event
	//----------------
	public void OnPointerDown (PointerEventData eventData)
	{
		Debug.Log("Done");
		// Forwards the press to the player's jump, so a UI tap and any other jump input share one
		// path.
		player.p_ins.onjump();
	}

    #endregion
}
