/*
 * Keeps an activate and a deactivate button in step with the saved FatBoyActive flag. Start
 * replays the saved state through the same methods the buttons call, and each method rewrites the
 * flag and shows exactly one of the two buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class FatBoyInvt : MonoBehaviour
{
    public Button ActivateButton;

    public Button DeactivateBtn;

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("FatBoyActive", 0) == 1)
        {
            FatBoyActivate();
        }
        else if (PlayerPrefs.GetInt("FatBoyActive", 0) == 0)
        {
            FatBoyDAct();
        }


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void FatBoyActivate()
    {
        PlayerPrefs.SetInt("FatBoyActive", 1);
        ActivateButton.gameObject.SetActive(false);
        DeactivateBtn.gameObject.SetActive(true);
    }

    public void FatBoyDAct()
    {
        PlayerPrefs.SetInt("FatBoyActive", 0);
        ActivateButton.gameObject.SetActive(true);
        DeactivateBtn.gameObject.SetActive(false);
    }
}
