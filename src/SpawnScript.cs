using UnityEngine;

/// <summary>
/// Spawns bamboo at a random height every spawnRate seconds.
/// </summary>
public class SpawnScript : MonoBehaviour
{
    //GameObject for prefab is created
    public GameObject Bamboo;

    //Timer variables
    public float timer;

    public float spawnRate = 3;

    //Height range around the spawner
    public float spawnOffset = 10;

    // Start is called before the first frame update
    void Start()
    {
        // Spawning once here means the first bamboo appears immediately, without waiting one full
        // interval.
        spawn();
    }

    // Update is called once per frame
    void Update()
    {
        // Because the timer increments before the check, each gap is slightly longer than
        // spawnRate, by up to one frame.
        if (timer < spawnRate)
        {
            timer += Time.deltaTime;
        }
        else
        {
            spawn();
            timer = 0;
        }

    }

    //spawning method - changes the Y value of the bottom bamboo spawn
    void spawn()
    {
        //Sets the height range
        float lowestPoint = transform.position.y - spawnOffset;
        // With a spawner at y = 0 and spawnOffset 10, the height falls in [-10, 10).
        float highestPoint = transform.position.y + spawnOffset;
        //Spawns in a random height
        Instantiate(Bamboo, new Vector3(transform.position.x, Random.Range(lowestPoint, highestPoint), 0), transform.rotation);
    }
}
