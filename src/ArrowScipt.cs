using UnityEngine;

/// <summary>
/// Moves straight right at a fixed 20 units per second, ignoring its rotation; hits are reported
/// through the 2D physics collision callback.
/// </summary>
public class ArrowScipt : MonoBehaviour
{
    float speed = 20;

    public Rigidbody2D body;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //Moving the arrows forward
        transform.position = transform.position + (Vector3.right * speed) * Time.deltaTime;

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Either tag removes the arrow, so one arrow can pop at most one balloon.
        if (collision.collider.tag == "Balloon")
        { 
            Destroy(gameObject); //If the arrow hits a balloon, destroy gameObject
        }

        if (collision.collider.tag == "Bamboo")
        {
            Destroy(gameObject); //If the arrow hits bamboo, destroy gameObject
        }
    }
}
