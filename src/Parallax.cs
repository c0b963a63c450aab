using UnityEngine;

/// <summary>
/// Scrolls the background texture offset while horizontal input is held.
/// </summary>
public class Parallax : MonoBehaviour {
	public float speed = 0.05f;
	public Vector3 direction = new Vector3(0.1f,0,0);
	private Renderer rend;
	Vector3 position;

	// Use this for initialization
	void Start () {
		rend = GetComponent <Renderer>();
		position = new Vector3 (0,0,0);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetAxis ("Horizontal") < 0) {
			// position runs back while left is held, so turning scrolls back from where it is.
			position -= direction;
			Vector2 offset = new Vector2 (position.x * speed, position.y * speed);
			// Using renderer.materials creates a material instance for this object, so shared
			// materials are not changed.
			rend.materials [0].mainTextureOffset = offset;
		} else if (Input.GetAxis ("Horizontal") > 0) {
			position += direction;
			Vector2 offset = new Vector2 (position.x * speed, position.y * speed);
			rend.materials [0].mainTextureOffset = offset;
		}

		if (Input.GetAxis ("Vertical") > 0.1) {
		} else if (Input.GetAxis ("Vertical") < 0) {
		}
	}
}
