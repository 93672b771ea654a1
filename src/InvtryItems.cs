/*
 * Every frame it mirrors both saved item flags onto a single activate/deactivate button pair. It
 * does this through the same methods a button press would call, so each frame the flags and
 * FlapStrength are written again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads the HawkWingActive and FatBoyActive keys that its methods write.
/// </summary>
public class InvtryItems : MonoBehaviour
{
    
    public Button ActivateButton;

    public Button DeactivateBtn;

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the buttons follow the saved state.
        if (PlayerPrefs.GetInt("HawkWingActive", 0) == 1)
        {
            HawkWingActivate();
        }
        else if (PlayerPrefs.GetInt("HawkWingActive", 0) == 0)
        {
            HawkWingDAct();
        }
        // This check runs after the hawk-wing one and sets the same two buttons, so at the end of
        // each frame the visible buttons match FatBoyActive.
        if (PlayerPrefs.GetInt("FatBoyActive", 0) == 1)
        {
            FatBoyActivate();
        }
        else if (PlayerPrefs.GetInt("FatBoyActive", 0) == 0)
        {
            FatBoyDAct();
        }
    }


    public void HawkWingActivate()
    {
        PlayerPrefs.SetInt("HawkWingActive", 1);
        // While the flag is 1, Update calls this every frame, so FlapStrength is held at 25 for as
        // long as the wings stay on.
        PlayerPrefs.SetInt("FlapStrength", 25);
        ActivateButton.gameObject.SetActive(false);
        DeactivateBtn.gameObject.SetActive(true);
    }

    public void HawkWingDAct()
    {
        PlayerPrefs.SetInt("HawkWingActive", 0);
        PlayerPrefs.SetInt("FlapStrength", 15);
        ActivateButton.gameObject.SetActive(true);
        DeactivateBtn.gameObject.SetActive(false);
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
