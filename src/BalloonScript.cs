using UnityEngine;

/// <summary>
/// Sits on a balloon child of a bamboo and tells that bamboo to split open when an arrow hits it.
/// </summary>
public class BalloonScript : MonoBehaviour
{
    public BambooScript bambooScript;

    //declares variable logicScript
    public LogicScript logicScript;

    // Start is called before the first frame update
    void Start()
    {
        //Finds the LogicScript
        logicScript = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {//On collision with an arrow, the balloon is popped.
        if (collision.collider.tag == "Arrow")
        {
            // Setting this flag is what starts the bamboo halves moving apart in
            // BambooScript.Update.
            bambooScript.BalloonPop = true; //Sets the Balloon pop variable to be true

            Destroy(bambooScript.Balloon); //destroys the balloon

            // Each pop scores exactly one point.
            logicScript.addScore(1); //Activates addScore method from LogicScript
        }
    }
}
