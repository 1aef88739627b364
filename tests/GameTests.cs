/*
 * Plays the game through the scenes the host builds, stepping the engine frame by frame with
 * chosen keys. It checks positions, score digits, spawns, speeds and screens. Every test starts
 * with Load, which registers and loads a scene and runs one idle frame so each Start has run. Run
 * then steps whole frames of 0.02 seconds each. BambooAtBear moves the first spawned bamboo next
 * to the bear to force a hit without waiting for it to drift in.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/jobs.md, then the rules they rest on. Each drives a scene that
/// example/ registers, as a player would.
/// </summary>
public class GameTests
{
    static BearMoveScript Bear => Object.FindObjectOfType<BearMoveScript>();
    static LogicScript Logic => Object.FindObjectOfType<LogicScript>();
    static ArrowScipt[] Arrows => Object.FindObjectsOfType<ArrowScipt>();
    static BambooScript[] Bamboo => Object.FindObjectsOfType<BambooScript>();

    static string Digits => $"{Logic.HundredAnim.GetInteger("Score")}{Logic.TenAnim.GetInteger("Score")}{Logic.OneAnim.GetInteger("Score")}";

    // Loads the scene and runs its first frame with no key held
    static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        // After this frame the first bamboo already exists at the spawner.
        Engine.Step();
    }

    static void Run(int frames, params KeyCode[] held)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(held);
        }
    }

    // Moves the spawned bamboo to the bear's place plus (dx, dy)
    static BambooScript BambooAtBear(float dx, float dy)
    {
        // Only the first bamboo is moved; straight after Load there is just one.
        BambooScript bamboo = Bamboo[0];
        bamboo.transform.position = Bear.transform.position + new Vector3(dx, dy, 0);
        return bamboo;
    }

    [Fact]
    public void MenuPlayLoadsTheGameAndQuitEndsIt()
    {
        Load("Main menu");
        Object.FindObjectOfType<MenuManagerScript>().LoadGame();
        Assert.Equal("Crossbear", SceneManager.GetActiveScene().name);
        Assert.NotNull(Logic);
        Load("Main menu");
        Object.FindObjectOfType<MenuManagerScript>().ExitGame();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void KeysMoveAndFaceTheBearAndWRaisesIt()
    {
        Load("Crossbear");
        float x = Bear.transform.position.x;
        Run(25, KeyCode.D);
        // 25 frames are half a second, so this asks for close to 4 units a second.
        Assert.InRange(Bear.transform.position.x - x, 1.9f, 2f);
        Assert.True(Bear.anim.GetBool("IsRight"));
        x = Bear.transform.position.x;
        Run(25, KeyCode.A);
        Assert.InRange(x - Bear.transform.position.x, 1.8f, 2f);
        Assert.True(Bear.anim.GetBool("Is Left"));
        Assert.False(Bear.anim.GetBool("IsRight"));
        // y is taken after one W frame. Over the next 50 frames, one second, the bear must gain
        // 1.7 to 2 units against gravity.
        Run(1, KeyCode.W);
        float y = Bear.transform.position.y;
        Run(50, KeyCode.W);
        Assert.InRange(Bear.transform.position.y - y, 1.7f, 2f);
    }

    [Fact]
    public void SpaceFiresAnArrowFromTheCrossbow()
    {
        Load("Crossbear");
        Run(1, KeyCode.Space);
        // The arrow appears at the crossbow point in the frame Space goes down, and has not moved
        // yet.
        Assert.Equal(Bear.CrossbowSpawn.position, Assert.Single(Arrows).transform.position);
    }

    [Fact]
    public void ArrowFliesRightUntilItHitsBamboo()
    {
        Load("Crossbear");
        // The bamboo sits 6.5 below the bear, which puts its top half level with the crossbow. The
        // arrow therefore meets bamboo, not the balloon.
        BambooScript bamboo = BambooAtBear(5, -6.5f);
        Run(1, KeyCode.Space);
        float x = Arrows[0].transform.position.x;
        Run(4);
        // 1.6 units in 4 frames is 0.4 a frame, or 20 units a second.
        Assert.Equal(x + 1.6f, Arrows[0].transform.position.x, 3);
        Run(20);
        Assert.Empty(Arrows);
        Assert.True(bamboo.Balloon.activeInHierarchy);
        Assert.Equal("000", Digits);
    }

    [Fact]
    public void ArrowPopsTheBalloonScoresAndSplitsTheBamboo()
    {
        Load("Crossbear");
        // With no offset the balloon is level with the crossbow.
        BambooScript bamboo = BambooAtBear(5, 0);
        Run(1, KeyCode.Space);
        Run(25);
        Assert.Empty(Arrows);
        Assert.False(bamboo.Balloon.activeInHierarchy);
        Assert.Equal("001", Digits);
        // Both halves end farther out than their starting 6.5.
        Assert.True(bamboo.BamTop.transform.localPosition.y > 7);
        Assert.True(bamboo.BamBottom.transform.localPosition.y < -7);
    }

    [Fact]
    public void BambooDriftsLeftAndIsDestroyedPastTheDeadzone()
    {
        Load("Crossbear");
        BambooScript bamboo = Bamboo[0];
        float x = bamboo.transform.position.x;
        Run(50);
        // 50 frames, one second, move it 2 units left at the starting speed of 2.
        Assert.Equal(x - 2, bamboo.transform.position.x, 3);
        // One frame's drift of 0.04 takes it from -24.99 past -25, where it is gone.
        bamboo.transform.position = new Vector3(-24.99f, 0, 0);
        Run(1);
        Assert.DoesNotContain(bamboo, Bamboo);
    }

    [Fact]
    public void FirstBambooAppearsAtOnceThenOneEverySpawnRate()
    {
        Load("Crossbear");
        Vector3 first = Assert.Single(Bamboo).transform.position;
        Assert.Equal(15, first.x, 1);
        Assert.InRange(first.y, -10f, 10f);
        // With the loading frame that makes 146 frames, 2.92 seconds, and still one bamboo. Ten
        // more pass the 3-second gap and a second appears.
        Run(145);
        Assert.Single(Bamboo);
        Run(10);
        Assert.Equal(2, Bamboo.Length);
    }

    [Fact]
    public void DifficultyRaisesSpeedAndShortensTheGapOverTime()
    {
        Load("Crossbear");
        var difficulty = Object.FindObjectOfType<DifficultyTimerScript>();
        Assert.Equal(2, Bamboo[0].moveSpeed);
        (float seconds, float speed, float gap)[] steps =
            { (29, 2, 3), (31, 4, 3), (44, 4, 3), (46, 4, 2.5f), (59, 4, 2.5f), (61, 6, 2.5f), (89, 6, 2.5f), (91, 6, 2) };
        foreach ((float seconds, float speed, float gap) in steps)
        {
            // This is the number of frames to reach each time. The checks fall just either side of
            // 30 and 60 seconds for speed and 45 and 90 seconds for the gap.
            Run((int)((seconds - Time.timeSinceLevelLoad) / Time.deltaTime));
            Assert.Equal(speed, difficulty.BambooScript.moveSpeed);
            Assert.Equal(gap, difficulty.spawnScript.spawnRate);
        }
        Run(150);
        // Bamboo spawned after the changes is copied from the raised template, so it moves at 6.
        Assert.Equal(6, Bamboo.Last().moveSpeed);
    }

    [Fact]
    public void BearPassingThroughTheMiddleScores()
    {
        Load("Crossbear");
        BambooScript bamboo = BambooAtBear(5, 0);
        Run(1, KeyCode.Space);
        // The arrow pops the balloon first. With the balloon gone, moving the bamboo onto the bear
        // overlaps only the middle trigger, which scores without killing.
        Run(50);
        Assert.Equal("001", Digits);
        bamboo.transform.position = Bear.transform.position;
        Run(1);
        Assert.Equal("002", Digits);
        Assert.True(Bear.isAlive);
    }

    [Fact]
    public void ScoreDigitsRollOverAndTheTextShowsTheOnes()
    {
        Load("Crossbear");
        for (int points = 1; points <= 101; points++)
        {
            // A frame runs after each point, and the digits are checked at 1, 10, 100 and 101.
            Logic.addScore(1);
            Run(1);
            if (points is 1 or 10 or 100 or 101)
            {
                Assert.Equal(points.ToString("000"), Digits);
            }
        }
        // At 101 the text shows only the ones digit.
        Assert.Equal("1", Logic.scoreText.text);
    }

    [Theory]
    [InlineData(-6.5f)] // the top half
    [InlineData(0f)] // the balloon
    public void TouchingBambooOrBalloonEndsTheGame(float dy)
    {
        Load("Crossbear");
        BambooAtBear(0, dy);
        // dy -6.5 puts the top half on the bear and dy 0 the balloon. Either is a non-trigger
        // contact.
        Run(2);
        Assert.True(Logic.gameOverScreen.activeSelf);
        Assert.True(Bear.anim.GetBool("IsDead"));
        Assert.False(Bear.Collider.enabled);
    }

    [Fact]
    public void GameOverButtonsRestartOrGoBackToTheMenu()
    {
        Load("Crossbear");
        Logic.addScore(1);
        BambooAtBear(0, -6.5f);
        Run(2);
        // Restart reloads the scene; one frame lets the new objects run Start before the checks.
        Logic.RestartGame();
        Run(1);
        Assert.Equal("Crossbear", SceneManager.GetActiveScene().name);
        Assert.False(Logic.gameOverScreen.activeSelf);
        Assert.True(Bear.isAlive);
        Assert.Equal("000", Digits);
        Logic.BackToMenu();
        Assert.Equal("Main menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BackgroundScrollsLeftAndWraps()
    {
        Load("Crossbear");
        Transform tile = Object.FindObjectOfType<ScrollingScript>().transform;
        float x = tile.position.x;
        Run(50);
        Assert.Equal(x - 0.5f, tile.position.x, 3);
        // The tile is placed just left of -16 and off its height. One frame of 0.01 carries it
        // past, and it returns to (16, 2).
        tile.position = new Vector3(-15.995f, 5, 0);
        Run(1);
        Assert.Equal(new Vector3(16, 2, 0), tile.position);
    }

    // Rules the jobs rest on

    [Fact]
    public void NoSecondArrowWithinTheReload()
    {
        Load("Crossbear");
        Run(1, KeyCode.Space);
        // The idle frame releases Space, because a shot needs a fresh press. The refusal that
        // follows is therefore the reload.
        Run(1);
        Run(1, KeyCode.Space);
        Assert.Single(Arrows);
        Run(25);
        // After 25 more idle frames a new press fires again.
        Run(1, KeyCode.Space);
        Assert.Equal(2, Arrows.Length);
    }

    [Fact]
    public void DeadBearIgnoresInput()
    {
        Load("Crossbear");
        BambooAtBear(0, -6.5f);
        Run(2);
        float x = Bear.transform.position.x;
        // Ten frames of D and Space move nothing and fire nothing.
        Run(10, KeyCode.D, KeyCode.Space);
        Assert.Equal(x, Bear.transform.position.x);
        Assert.Empty(Arrows);
    }
}
