/*
 * Shows the activate or the deactivate button for hawk wings from the saved HawkWingActive flag.
 * The button handlers switch that flag together with the saved FlapStrength, which Jump reads when
 * a round starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class HawkWingInvt : MonoBehaviour
{
    public Button ActivateButton;

    public Button DeactivateBtn;

    // Start is called before the first frame update
    void Start()
    {
        // Unlike the handlers, Start only sets the buttons and leaves FlapStrength alone. A value
        // other than 0 or 1 leaves both buttons as placed.
        if (PlayerPrefs.GetInt("HawkWingActive", 0) == 1)
        {
            ActivateButton.gameObject.SetActive(false);
            DeactivateBtn.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("HawkWingActive", 0) == 0)
        {
            ActivateButton.gameObject.SetActive(true);
            DeactivateBtn.gameObject.SetActive(false);
        }


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void HawkWingActivate()
    {
        PlayerPrefs.SetInt("HawkWingActive", 1);
        // Wings raise the flap strength from the default 15 to 25. It is read in Jump.Start, so
        // the change applies from the next round.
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
}
