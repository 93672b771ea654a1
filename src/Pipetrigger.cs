using UnityEngine;

/// <summary>
/// Scoring gap trigger: any 2D trigger contact adds one point.
/// </summary>
public class Pipetrigger : MonoBehaviour
{
    public LogicScript logic;
    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        logic.addScore();
    }
}
