using UnityEngine;

/// <summary>
/// Bird control: flap, the heavy-body ability, and out-of-bounds death.
/// </summary>
public class Jump : MonoBehaviour
{
    public Rigidbody2D myRigidbody;
    public float flapStrength;
    public LogicScript logic;
    public bool birdIsAlive = true;
    public Animator animator;
    public GameObject Mass;
    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
        // Read once per scene load; the default 15 applies when no power-up has ever been toggled.
        flapStrength = PlayerPrefs.GetInt("FlapStrength", 15);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && birdIsAlive == true)
        {
            // Sets velocity rather than adding force, so each flap gives the same upward speed
            // however fast the bird is falling.
            myRigidbody.velocity = Vector2.up * flapStrength;
            animator.SetBool("SpaceKey", true);
        }
        else
        {
            animator.SetBool("SpaceKey", false);
        }


        
        // Gravity is reset to 5 every frame the key is not held, so the heavy body lasts only
        // while Right Shift is down.
        if(Input.GetKey(KeyCode.RightShift) && birdIsAlive == true)
        {
            if (PlayerPrefs.GetInt("FatBoyActive", 0) == 1)
            {
                myRigidbody.gravityScale = 10; // Fatty right left down body real big heavy
                Mass.SetActive(true);
            }
            else
            {
                myRigidbody.gravityScale = 5; 
                Mass.SetActive(false);
            }

        }
        else
        {
            myRigidbody.gravityScale = 5; // Normal Bird When Not PRessing shift or Has Not Activated abilty
            Mass.SetActive(false);
        }

        // Leaving y in the range -20 to 20 ends the run, and gameOver is called again on every
        // frame the bird stays out.
        if(myRigidbody.position.y < -20 || myRigidbody.position.y > 20)
        {
            birdIsAlive = false;
            logic.gameOver();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)// Buat game Over Berdasarkan Collision
    {
        logic.gameOver();
        birdIsAlive = false;
    }
}
