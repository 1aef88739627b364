using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button handlers for the start menu.
/// </summary>
public class MenuManagerScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadGame()
    {   //Loads main game, if button clicked
        // The scene names must match the scenes in the build settings exactly, or the load fails.
        SceneManager.LoadScene("Crossbear");
    }

    public void ExitGame()
    {   //Quits game, if button clicked
        // Application.Quit does nothing in the Editor.
        Application.Quit();
    }
}
