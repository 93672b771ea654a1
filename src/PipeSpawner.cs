/*
 * Runs a countdown that holds the bird nearly still, then spawns pipes at the spawner's x position
 * at random heights and speeds play up a little every frame. Update drives the countdown and hands
 * over to StartGame, which times each spawn and calls spawnpipe. Each pipe copies PipeMoveSpeed
 * once, when it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PipeSpawner : MonoBehaviour
{
    public LogicScript logic;

    public Rigidbody2D burd;

    public AudioSource backgroundMusic;

    public GameObject TextCountDown;

    public GameObject Pipe;
    
    public GameObject BonusPipe;

    public float PipeMoveSpeed;

    public float spawnrate;

    private float timer;

    public float heightoffset;

    public Text cDtext;

    public float StartCD = 3;

    private int CurrentTime;
    // Start is called before the first frame update
    void Start()
    {
        backgroundMusic.Play();
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }
    // Update is called once per frame
    void Update()
    {
        if (StartCD > 0f)
        {
            StartCD -= 1 * Time.deltaTime;
            // With StartCD at 2.6 the label shows 3, and at 0.4 it already shows 0.
            CurrentTime = Mathf.RoundToInt(StartCD); // Rounding StartCD Value
            cDtext.text = CurrentTime.ToString();
            // Setting the velocity every frame keeps the bird drifting up at 0.2 instead of
            // falling during the countdown.
            burd.velocity = Vector2.up * 0.2f;
        }
        else
        {
            StartGame();
            TextCountDown.SetActive(false);
        }        
    }

    void StartGame()
    {
        if(timer < spawnrate){
            timer = timer + Time.deltaTime;
        }
        else
        {
            spawnpipe();
            timer = 0;
        }


        // Pipe speed rises by one unit for every three seconds of play. The spawn interval is
        // divided by 1.00003 each frame, so how fast it shrinks depends on the frame rate.
        PipeMoveSpeed = PipeMoveSpeed + 1 * (Time.deltaTime / 3);
         spawnrate = spawnrate / 1.00003f; //Gave Spawnrate Value
    }


    void spawnpipe()
    {
        float lowestpoint = transform.position.y - heightoffset;
        float highestpoint = transform.position.y + heightoffset; //LowestLimit & Highest Limit
        // A pipe spawned while the score is a multiple of 5, including 0, is a bonus pipe. At a
        // score of 7 an ordinary pipe is used.
        if(logic.playerScore % 5 != 0)
        {
        Instantiate(Pipe, new Vector3(transform.position.x, Random.Range(lowestpoint, highestpoint),0), transform.rotation);

        }
        else
        {
            Instantiate(BonusPipe, new Vector3(transform.position.x, Random.Range(lowestpoint, highestpoint),0), transform.rotation);
        }
    }
}
