using UnityEngine;

/// <summary>
/// Drifts left each frame and is destroyed once past the deadzone; after a pop, its top and bottom
/// halves separate.
/// </summary>
public class BambooScript : MonoBehaviour
{
    //Establishes variables for balloon pop
    public GameObject BamTop;
    public GameObject BamBottom;
    public GameObject Balloon;

    //Establishes variables for arrow
    public GameObject Arrow;

    public float travelSpeed = 2;

    public bool BalloonPop = false;

    public float moveSpeed = 1;
    public float deadzone = -25;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //Moving the bamboo
        transform.position = transform.position + (Vector3.left * moveSpeed) * Time.deltaTime;

        // With deadzone -25 and moveSpeed 2, a bamboo spawned at x = 15 lives for about 20
        // seconds.
        if (transform.position.x < deadzone)
        {
            Destroy(gameObject); //Destroys the bamboo once past a certain point
            Debug.Log("Bamboo destroyed");
        }
        //splits the bamboo open if a balloon is popped
        if (BalloonPop == true)
        {
            // The halves keep moving every frame after the pop, at travelSpeed units per second in
            // opposite directions, until the bamboo itself is destroyed.
            BamTop.transform.position = BamTop.transform.position + (Vector3.up * travelSpeed) * Time.deltaTime;

            BamBottom.transform.position = BamBottom.transform.position - (Vector3.up * travelSpeed) * Time.deltaTime;
        }
        
    }
}
