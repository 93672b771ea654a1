using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the saved coin total on the main menu.
/// </summary>
public class MainMenuScript : MonoBehaviour
{

    public Text TotalCoinText;
    // Start is called before the first frame update
    void Start()
    {
        TotalCoin();
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame so outside changes to the total show at once.
        TotalCoin();
    }

    public void TotalCoin(){
        TotalCoinText.text = PlayerPrefs.GetInt("TotalCoin", 0).ToString();
    }
}
