/*
 * Builds the two scenes in code and registers their builders under the names the scripts load. The
 * menu is one object holding the menu manager. The game scene creates the logic with its score
 * text and digit animators, the difficulty timer, the spawner, the bear with its crossbow point,
 * two background tiles, and the arrow and bamboo templates. Every cross-reference between them is
 * set by hand. The arrow and bamboo are marked as prefabs, so they stay out of the running scene
 * and are only copied by the scripts that spawn them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the two scenes that the scripts name, in code, as the editor would hold
/// them. No art: objects have no sprites.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The builders run on each load, so every load starts from fresh objects.
        SceneManager.scenes["Main menu"] = () => Make("Menu manager").AddComponent<MenuManagerScript>();
        SceneManager.scenes["Crossbear"] = BuildCrossbear;
    }

    // Objects are created in the order that Start and Update run in
    static void BuildCrossbear()
    {
        // The logic object is tagged Logic. Its score script gets the logic directly instead of
        // searching for it.
        GameObject logicObject = Make("Logic", "Logic");
        LogicScript logic = logicObject.AddComponent<LogicScript>();
        logicObject.AddComponent<ScoreScript>().logic = logic;
        logic.scoreText = Make("Score text").AddComponent<Text>();
        logic.scoreText.text = "0";
        logic.highScoreText = Make("High score text").AddComponent<Text>();
        logic.gameOverScreen = Make("Game over screen");
        // The game-over screen starts hidden, and the host's Restart and Menu buttons only answer
        // once it shows.
        logic.gameOverScreen.SetActive(false);
        logic.SprHundred = Make("Hundred");
        logic.HundredAnim = logic.SprHundred.AddComponent<Animator>();
        logic.SprTen = Make("Ten");
        logic.TenAnim = logic.SprTen.AddComponent<Animator>();
        logic.SprOne = Make("One");
        logic.OneAnim = logic.SprOne.AddComponent<Animator>();

        DifficultyTimerScript difficulty = Make("Difficulty timer").AddComponent<DifficultyTimerScript>();
        // The spawner sits at x 15, to the right of the bear, which starts at x -8.
        SpawnScript spawner = Make("Spawner", null, 15, 0).AddComponent<SpawnScript>();

        GameObject bear = Make("Bear", "Bear", -8, 0);
        bear.AddComponent<Rigidbody2D>();
        BoxCollider2D bearCollider = Box(bear, 1, 1);
        Animator bearAnimator = bear.AddComponent<Animator>();
        BearMoveScript bearMove = bear.AddComponent<BearMoveScript>();
        bearMove.Collider = bearCollider;
        bearMove.anim = bearAnimator;
        // The crossbow point is a child one unit right of the bear, so it moves with the bear.
        GameObject crossbow = Make("Crossbow spawn", null, 1, 0, bear);
        UpdateSpawnPositionScript spawnPosition = crossbow.AddComponent<UpdateSpawnPositionScript>();
        spawnPosition.parent = bear;
        spawnPosition.self = crossbow;
        bearMove.CrossbowSpawn = crossbow.transform;

        // The two tiles are 16 apart, both at height 2.
        Make("Background", null, 0, 2).AddComponent<ScrollingScript>();
        Make("Background", null, 16, 2).AddComponent<ScrollingScript>();

        GameObject arrow = Make("Arrow", "Arrow");
        arrow.isPrefab = true;
        arrow.AddComponent<ArrowScipt>();
        Box(arrow, 0.5f, 0.2f);
        bearMove.ArrowProjectile = arrow;

        GameObject bamboo = Make("Bamboo");
        bamboo.isPrefab = true;
        BambooScript bambooScript = bamboo.AddComponent<BambooScript>();
        bambooScript.Arrow = arrow;
        // Each half is 10 tall and centred 6.5 from the middle, so they cover 1.5 to 11.5 and -1.5
        // to -11.5. That leaves a 3-unit gap holding the 2 by 2 balloon and the 0.2 by 3 middle.
        bambooScript.BamTop = Make("BamTop", "Bamboo", 0, 6.5f, bamboo);
        Box(bambooScript.BamTop, 1, 10);
        bambooScript.BamBottom = Make("BamBottom", "Bamboo", 0, -6.5f, bamboo);
        Box(bambooScript.BamBottom, 1, 10);
        bambooScript.Balloon = Make("Balloon", "Balloon", 0, 0, bamboo);
        Box(bambooScript.Balloon, 2, 2);
        bambooScript.Balloon.AddComponent<BalloonScript>().bambooScript = bambooScript;
        GameObject middle = Make("Middle", null, 0, 0, bamboo);
        // Only the middle is a trigger. The bear reaching it gets trigger messages, while touching
        // a half or the balloon gets collision messages.
        Box(middle, 0.2f, 3).isTrigger = true;
        middle.AddComponent<MiddleScript>();

        spawner.Bamboo = bamboo;
        // These are the template and the live spawner, not copies. A speed set on the template
        // carries over to bamboo spawned later, as the difficulty test checks.
        difficulty.BambooScript = logic.BambooScript = bambooScript;
        difficulty.spawnScript = logic.spawnScript = spawner;
    }

    static GameObject Make(string name, string tag = null, float x = 0, float y = 0, GameObject parent = null)
    {
        var made = new GameObject(name);
        // A null tag keeps the object's default tag.
        made.tag = tag ?? made.tag;
        made.transform.parent = parent?.transform;
        // x and y are local, so for a child they are offsets from its parent.
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    static BoxCollider2D Box(GameObject on, float width, float height)
    {
        // The collider is returned so a caller can set isTrigger, as the middle does.
        BoxCollider2D box = on.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }
}
