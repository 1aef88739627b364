using UnityEngine;

/// <summary>
/// Player control. Input is read in Update, while horizontal velocity is applied in FixedUpdate
/// from the stored PlayerInput.
/// </summary>
public class BearMoveScript : MonoBehaviour            
{
    //declares variables

    public float speed = 4f;
    private float PlayerInput;
    public Animator anim;

    //declares reloadTime float
    private bool CanFire = true;
    /// <summary>
    /// Time in seconds before another arrow can be fired.
    /// </summary>
    private float reloadTime = 0.5f;
    private float Timer;

    //references Arrow prefab and Crossbow position
    public GameObject ArrowProjectile;
    public Transform CrossbowSpawn;

    //declares boolean isAlive for game over
    public bool isAlive = true;

    //Defines logic script
    public LogicScript logic;

    public BoxCollider2D Collider;

    public Rigidbody2D MyRigidBody;

    void Start()
    {
        //Defines logic script
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();

        //Gets RigidBody
        MyRigidBody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // All input is ignored once the bear has died.
        if (isAlive)
        {
            //reads the horizontal input axis
            PlayerInput = Input.GetAxisRaw("Horizontal");   
            
            //Scripts jump
            if (Input.GetKey(KeyCode.W))
            {
                // Holding W overwrites the vertical velocity every frame, so the bear rises at a
                // steady 2 units per second rather than accelerating.
                MyRigidBody.velocity = Vector2.up * 2;
            }

            //Scripts firing
            if (Input.GetKeyDown(KeyCode.Space) && CanFire == true)
            {
                spawnArrow();
                CanFire = false;
            }
            //Scripts reload
            if (!CanFire)
            {
                // The timer only runs during reload, so it always starts again from zero after a
                // shot.
                Timer += Time.deltaTime;
            }
            //Once timer is reached, canFire is true
            if (Timer > reloadTime)
            {
                CanFire = true;
                Timer = 0f;
            }
        }
        if (!isAlive)
        { //if it is not alive, it dies!
            // Disabling the collider every frame while dead stops any further collision from
            // calling gameOver again.
            anim.SetBool("IsDead", true);
            Collider.enabled = false;
            // A direction held at death no longer moves the bear
            PlayerInput = 0f;
        }

        // The facing flags follow the A and D keys even after death, because they sit outside the
        // isAlive check.
        if (Input.GetKey(KeyCode.A) == true)
        { //When A is pressed, a boolean is called that sets the Animator Controller to maintain an orientation, rather than flipping the sprite
            anim.SetBool("Is Left", true);
        }
        else
        {
            anim.SetBool("Is Left", false);
        }

        if (Input.GetKey(KeyCode.D) == true)
        {
            anim.SetBool("IsRight", true);
        }
        else
        {
            anim.SetBool("IsRight", false);
        }
    }
   
    //Applies horizontal movement each physics step
    void FixedUpdate()
    {
        //Velocity of the bear, referencing speed variable
        MyRigidBody.velocity = new Vector2(PlayerInput * speed, MyRigidBody.velocity.y);

    }

    //Function for firing arrows
    void spawnArrow()  
    {
        //Spawns a duplicate of the Prefab, CrossbowSpawn.position and CrossbowSpawn.rotation to copy the transform of the UpdateSpawnPosition game object
        Instantiate(ArrowProjectile, CrossbowSpawn.position, CrossbowSpawn.rotation);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {//Executes code when the bear collides with an object
        // Touching either a bamboo or a balloon ends the run in the same way.
        if (collision.collider.tag == "Bamboo")
        {//Calls game over
            logic.gameOver();

            isAlive = false;

            Debug.Log("Bear died");
        }

        if (collision.collider.tag == "Balloon")
        {//Calls game over
            logic.gameOver();

            isAlive = false;

            Debug.Log("Bear died");
        }
    }
}
