using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the saved coin total, refreshed every frame so spending in the shop appears at once.
/// </summary>
public class DisplayCoin : MonoBehaviour
{
    public Text TotalCoin;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        TotalCoin.text = PlayerPrefs.GetInt("TotalCoin", 0).ToString();
    }
}
