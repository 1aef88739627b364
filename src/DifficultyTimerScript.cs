using UnityEngine;

/// <summary>
/// Raises difficulty over time. The checks run in order every frame, so once a later threshold is
/// passed it overrides an earlier one.
/// </summary>
public class DifficultyTimerScript : MonoBehaviour
{
    //GameObjects referenced from other scripts
    public BambooScript BambooScript;
    public SpawnScript spawnScript;

    //Creation of float timer
    public float timer;

    // Start is called before the first frame update
    void Start()
    {
        //Sets and declares values
        timer = 0;
        // Both values are reset at the start of each run, whatever the Inspector holds.
        this.BambooScript.moveSpeed = 2;
        spawnScript.spawnRate = 3;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer > 30)
        {//At 30 seconds, the game gets slightly harder
            // From 30 to 60 seconds the speed is 4; after 60 the later check sets it to 6 in the
            // same frame.
            this.BambooScript.moveSpeed = 4;
        }
        if (timer > 45)
        {
            spawnScript.spawnRate = 2.5f;
        }
        if (timer > 60)
        {//At 60 seconds, the game gets much harder
            this.BambooScript.moveSpeed = 6;
        }
        if (timer > 90)
        {//At 90 seconds, the game is super hard 
            // Lower spawnRate means a shorter gap between spawns: 3s, then 2.5s after 45s, then 2s
            // after 90s.
            spawnScript.spawnRate = 2f;
        }
    }
}
