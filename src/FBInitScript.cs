using UnityEngine;

/// <summary>
/// Screen logging. The project holds no Facebook SDK, so each screen's name goes to the player log.
/// </summary>
public class FBInitScript : MonoBehaviour {
	public static FBInitScript insta;

	void Awake()
	{
		insta = this;
	}

	public void LogScreen(string screen)
	{
		Debug.Log ("Screen: " + screen);
	}
}
