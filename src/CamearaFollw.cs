/*
 * Keeps the camera smoothly trailing the object tagged Player. It can also clamp the camera inside
 * a box set in the inspector.
 */
using UnityEngine;
public class CamearaFollw : MonoBehaviour
{

    Vector2 velocity;
    public float smoothTimeY;
    public float smoothTimeX;
    public GameObject player;
    public bool bounds;
    public Vector3 minCameraPos;
    public Vector3 maxCameraPos;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");

		// Reports the loaded scene name, prefixed with "Level_", to FBInitScript once per camera
		// start.
		FBInitScript.insta.LogScreen ("Level_" + Application.loadedLevelName);
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (this.player == null)
        {
               transform.position = new Vector3(transform.position.x, 
                    transform.position.y, transform.position.z);
        }
        if (this.player != null)
        {
            // The target sits 4 units right and 3 units above the player. SmoothDamp carries speed
            // between frames through velocity, so velocity must persist as a field.
            float posX = Mathf.SmoothDamp(transform.position.x, player.transform.position.x + 4f, ref velocity.x, smoothTimeX);
            float posY = Mathf.SmoothDamp(transform.position.y, player.transform.position.y + 3f, ref velocity.y, smoothTimeY);

            transform.position = new Vector3(posX, posY, transform.position.z);
        }

        if (bounds)
        {
            // The clamp runs after following, so the bounds win over the follow target.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, minCameraPos.x, maxCameraPos.x),
                Mathf.Clamp(transform.position.y, minCameraPos.y, maxCameraPos.y),
                Mathf.Clamp(transform.position.z, minCameraPos.z, maxCameraPos.z));
        }
    }


}
