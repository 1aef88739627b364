/*
 * Runs the game from standard input. It registers the scenes and loads the menu. Each line then
 * either holds keys for a number of engine frames or presses a button of the scene now loaded.
 * After every line it prints one status line read from the objects found in the scene. The loop
 * stops when input runs out or a script calls Application.Quit.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// The host's run: one command a line on standard input, one status line after each.
//   KEYS FRAMES   hold KEYS (- for none, or A, D, W, Space joined by +) for FRAMES frames
//   click BUTTON  Play, Quit in the menu; Restart, Menu on the game-over screen
Scenes.Register();
SceneManager.LoadScene("Main menu");
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A line needs exactly two words, and "click" picks a button press over holding keys. A false
    // result from either prints the not-understood line. The status line is printed in both cases.
    if (words.Length != 2 || !(words[0] == "click" ? Click(words[1]) : Hold(words[0], words[1])))
    {
        Console.WriteLine($"not understood: {line}");
    }
    Console.WriteLine(Status());
}

static bool Hold(string keys, string count)
{
    // An unknown key name maps to -1, which no KeyCode defines, so the check below rejects the
    // whole command and runs no frames. A negative count passes and runs none.
    KeyCode[] held = keys == "-" ? new KeyCode[0] : keys.Split('+').Select(k => Enum.TryParse(k, out KeyCode key) ? key : (KeyCode)(-1)).ToArray();
    if (!int.TryParse(count, out int frames) || held.Any(k => !Enum.IsDefined(k)))
    {
        return false;
    }
    for (int i = 0; i < frames; i++)
    {
        Engine.Step(held);
    }
    return true;
}

// The scene's buttons answer only while they show
static bool Click(string button)
{
    var menu = Object.FindObjectOfType<MenuManagerScript>();
    var logic = Object.FindObjectOfType<LogicScript>();
    // Restart and Menu only work while the game-over screen shows, and Play and Quit need a menu
    // manager. Any other case leaves press null, so the command is not understood.
    bool over = logic != null && logic.gameOverScreen.activeSelf;
    Action press = button switch
    {
        "Play" when menu != null => menu.LoadGame,
        "Quit" when menu != null => menu.ExitGame,
        "Restart" when over => logic.RestartGame,
        "Menu" when over => logic.BackToMenu,
        _ => null
    };
    press?.Invoke();
    return press != null;
}

static string Status()
{
    string scene = SceneManager.GetActiveScene().name;
    var logic = Object.FindObjectOfType<LogicScript>();
    if (logic == null)
    {
        return scene;
    }
    // A scene with a LogicScript is the game scene, which this reads as also holding the bear.
    var bear = Object.FindObjectOfType<BearMoveScript>();
    string alive = bear.isAlive ? "alive" : "dead";
    // "Is Left" is checked first, so it wins if both are set. Neither set prints no facing.
    string facing = bear.anim.GetBool("Is Left") ? " facing left" : bear.anim.GetBool("IsRight") ? " facing right" : "";
    string arrows = string.Join(", ", Object.FindObjectsOfType<ArrowScipt>().Select(a => At(a.transform.position)));
    // These are the three digit animators' Score values, hundreds first. For example 0, 1, 2 gives
    // "012", and an unset digit reads 0.
    string digits = $"{logic.HundredAnim.GetInteger("Score")}{logic.TenAnim.GetInteger("Score")}{logic.OneAnim.GetInteger("Score")}";
    string bamboo = string.Join(", ", Object.FindObjectsOfType<BambooScript>()
        .Select(b => At(b.transform.position) + (b.Balloon.activeInHierarchy ? " balloon" : " popped")));
    return $"{scene} t={Time.timeSinceLevelLoad:0.00} | bear {At(bear.transform.position)} {alive}{facing} | arrows {arrows} | score {digits} text {logic.scoreText.text}"
        + $" | speed {logic.BambooScript.moveSpeed} gap {logic.spawnScript.spawnRate} | bamboo {bamboo}"
        + (logic.gameOverScreen.activeSelf ? " | GAME OVER" : "");
}

// Two decimals each: (-8, 0.5) gives "(-8.00, 0.50)".
static string At(Vector3 p)
{
    return $"({p.x:0.00}, {p.y:0.00})";
}
