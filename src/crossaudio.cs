using UnityEngine;

public class crossaudio : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
        // A stored "music" of 0, or no saved value, mutes this source; otherwise playback starts.
        if(PlayerPrefs.GetInt("music") == 0)
        {
            GetComponent<AudioSource>().mute = true;
        }
        else
        {
            GetComponent<AudioSource>().Play();
        }

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
