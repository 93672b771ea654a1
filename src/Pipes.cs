using UnityEngine;

/// <summary>
/// Moves a pipe left at the spawner's speed taken when it spawns and removes it past the deadzone.
/// </summary>
public class PIPES : MonoBehaviour
{
    public PipeSpawner spawn;
    public float deadzone = -45;
    public float moveSpeed;

    // Start is called before the first frame update
    void Start()
    {
        spawn = GameObject.FindGameObjectWithTag("PipeSpawner").GetComponent<PipeSpawner>();
        // Speed is copied once, so each pipe keeps the speed it had at spawn while later pipes
        // move faster.
        moveSpeed = spawn.PipeMoveSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = transform.position + (Vector3.left * moveSpeed) * Time.deltaTime;
        
        if (transform.position.x < deadzone){
            Destroy(gameObject);
        }
    }
}
