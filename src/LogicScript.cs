using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the score and drives the three animated digit sprites. currentScore only holds the ones
/// digit, which rolls over into ten and hundred.
/// </summary>
public class LogicScript : MonoBehaviour
{
    //Declaring variables to store high and current score values
    public int currentScore;
    public int highScore;
    //Declaring storing location for the Text UI game object
    public Text scoreText;
    public Text highScoreText;
    //declaring a variable for the gameOverGame Object
    public GameObject gameOverScreen;

    //GameObjects referenced from other scripts
    public BambooScript BambooScript;
    public SpawnScript spawnScript;

    //Storing location for score objects
    public GameObject SprHundred;
    public GameObject SprTen;
    public GameObject SprOne;
    public float hundred;
    public float ten;
    public float one;
    public Animator OneAnim;
    public Animator TenAnim;
    public Animator HundredAnim;

    //Tells the game how to add score 
    [ContextMenu("IncreaseScore")]
    public void addScore(int scoreToAdd)
    {
        //Adds to previous currentScore, storing value for new currentScore
        currentScore = currentScore + scoreToAdd;
        //Prompts the score being saved for display on screen
        scoreText.text = currentScore.ToString();
    }

    //Created RestartGame function
    public void RestartGame()
    {
        // Reloading the active scene resets every field in it, including the score.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name); //Loads the current scene again
    }

    public void BackToMenu()
    {
        SceneManager.LoadScene("Main menu"); //Loads the main menu
    }

    //Function to tell game what to do when game over is needed
    public void gameOver()
    {
        //References the variable for the gameOverScreen
        gameOverScreen.SetActive(true); //Sets the screen to be active, enabling display
    }

    void Update()
    {
        // For example, at score 10 the ones digit becomes 0 and ten becomes 1; at ten == 10,
        // hundred becomes 1.
        if (currentScore == 10)
        {//Increments when the one score gets to 10
            ten++;
            currentScore = 0;
        }
        if (ten == 10)
        {//Increments when the ten score gets to 10
            hundred++;
            ten = 0;
        }

        //Changes animation states for sprites

        if (currentScore == 0)
        {
            OneAnim.SetInteger("Score", 0);
        }
        if (currentScore == 1)
        {
            OneAnim.SetInteger("Score", 1);
        }
        if (currentScore == 2)
        {
            OneAnim.SetInteger("Score", 2);
        }
        if (currentScore == 3)
        {
            OneAnim.SetInteger("Score", 3);
        }
        if (currentScore == 4)
        {
            OneAnim.SetInteger("Score", 4);
        }
        if (currentScore == 5)
        {
            OneAnim.SetInteger("Score", 5);
        }
        if (currentScore == 6)
        {
            OneAnim.SetInteger("Score", 6);
        }
        if (currentScore == 7)
        {
            OneAnim.SetInteger("Score", 7);
        }
        if (currentScore == 8)
        {
            OneAnim.SetInteger("Score", 8);
        }
        if (currentScore == 9)
        {
            OneAnim.SetInteger("Score", 9);
        }

        if (ten == 0)
        {
            TenAnim.SetInteger("Score", 0);
        }
        if (ten == 1)
        {
            TenAnim.SetInteger("Score", 1);
        }
        if (ten == 2)
        {
            TenAnim.SetInteger("Score", 2);
        }
        if (ten == 3)
        {
            TenAnim.SetInteger("Score", 3);
        }
        if (ten == 4)
        {
            TenAnim.SetInteger("Score", 4);
        }
        if (ten == 5)
        {
            TenAnim.SetInteger("Score", 5);
        }
        if (ten == 6)
        {
            TenAnim.SetInteger("Score", 6);
        }
        if (ten == 7)
        {
            TenAnim.SetInteger("Score", 7);
        }
        if (ten == 8)
        {
            TenAnim.SetInteger("Score", 8);
        }
        if (ten == 9)
        {
            TenAnim.SetInteger("Score", 9);
        }
        // Hundred has no rollover, so past 999 the hundreds digit stops updating.
        if (hundred == 0)
        {
            HundredAnim.SetInteger("Score", 0);
        }
        if (hundred == 1)
        {
            HundredAnim.SetInteger("Score", 1);
        }
        if (hundred == 2)
        {
            HundredAnim.SetInteger("Score", 2);
        }
        if (hundred == 3)
        {
            HundredAnim.SetInteger("Score", 3);
        }
        if (hundred == 4)
        {
            HundredAnim.SetInteger("Score", 4);
        }
        if (hundred == 5)
        {
            HundredAnim.SetInteger("Score", 5);
        }
        if (hundred == 6)
        {
            HundredAnim.SetInteger("Score", 6);
        }
        if (hundred == 7)
        {
            HundredAnim.SetInteger("Score", 7);
        }
        if (hundred == 8)
        {
            HundredAnim.SetInteger("Score", 8);
        }
        if (hundred == 9)
        {
            HundredAnim.SetInteger("Score", 9);
        }
    }
}
