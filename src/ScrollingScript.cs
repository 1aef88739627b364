using UnityEngine;

/// <summary>
/// Background tile that scrolls left and wraps. With the defaults, it jumps from x = -16 to x = 16,
/// which is 32 units, so the tiles should be laid out to span that width.
/// </summary>
public class ScrollingScript : MonoBehaviour
{
    public Rigidbody2D RB;

    // Update is called once per frame
    void Update()
    {
        //Scrolls the ground at the constant of scrollSpeed
        transform.position = transform.position + (Vector3.left * ScrollSpeed) * Time.deltaTime;

        //Checks if the sprite is at the deadzone (thus no longer seen by the camera)
        if (transform.position.x < Deadzone)
        { //Teleports the gameObject back to the spawn, thus creating an infinitely scrolling background
            // Both axes are reset, so the y position is forced to RespawnZoneY on every wrap.
            gameObject.transform.position = new Vector2(RespawnZoneX, RespawnZoneY);
        }
    }

    //Variables stored here
    public float ScrollSpeed = .5f;
    public float Deadzone = -16;
    public float RespawnZoneX = 16;
    public float RespawnZoneY = 2;
}
