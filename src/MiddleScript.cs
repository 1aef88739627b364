using UnityEngine;

/// <summary>
/// Trigger that scores one point each time an object tagged "Bear" enters it.
/// </summary>
public class MiddleScript : MonoBehaviour
{
    //declares variables for logic script
    public LogicScript logic;

    // Start is called before the first frame update
    void Start()
    {
        //Finds the LogicScript
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Fires again on every separate entry, so leaving and re-entering scores again.
        if (collision.gameObject.tag == "Bear")
        {
            logic.addScore(1);
        }
    }
}
