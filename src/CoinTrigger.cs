using UnityEngine;

/// <summary>
/// Coin pickup: any 2D trigger contact counts, with no check on what entered.
/// </summary>
public class CoinTrigger : MonoBehaviour
{
    public LogicScript logic;
    public AudioSource audioSrc;

    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D collision) {
        logic.addCoin();
        // Played on an object of its own, so that destroying this one does not cut it off.
        AudioSource.PlayClipAtPoint(audioSrc.clip, transform.position);
        Destroy(gameObject);
    }
}
