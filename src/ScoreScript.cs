using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Also clamps the ones digit: any value above 9 is reset to 0 here, separately from the rollover
/// in LogicScript.
/// </summary>
public class ScoreScript : MonoBehaviour
{
    //Referencing other scripts
    public LogicScript logic;

    public GameObject SprHundred;
    public GameObject SprTen;
    public GameObject SprOne;
    public float hundred;
    public float ten;
    public float one;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // How this interacts with LogicScript depends on which Update runs first in a frame.
        if (logic.currentScore > 9)
        {//if the currentScore is greater than 9, it will be set back to 0
            logic.currentScore = 0;
        }
    }
}
