/*
 * Records shop purchases as the PurchasedHawkWings and PurchasedFatBoy flags. It checks them every
 * frame and hides each item's buy button once that item is owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseManager : MonoBehaviour
{

    public Button HawkWingButton;

    public Button FatBoyButton;

    public void HawkWings()
    {
        PlayerPrefs.SetInt("PurchasedHawkWings", 1);
    }

    public void FatBoy()
    {
        PlayerPrefs.SetInt("PurchasedFatBoy", 1);
    }


    void Update()
    {
        if (PlayerPrefs.GetInt("PurchasedHawkWings", 0) == 1)
        {
            HawkWingButton.gameObject.SetActive(false);
        }
        else
        {
            // While the wings are not owned, FlapStrength is forced back to 15 every frame, so an
            // earlier wing setting does not carry over.
            PlayerPrefs.SetInt("FlapStrength", 15);
            HawkWingButton.gameObject.SetActive(true);
        }



        if (PlayerPrefs.GetInt("PurchasedFatBoy", 0) == 1)
        {
            FatBoyButton.gameObject.SetActive(false);
        }
        else
        {
            FatBoyButton.gameObject.SetActive(true);
        }
    }

    //Context Menu for Me! Bcs lazyyyy!

    [ContextMenu("Disable HawkWing")]
    private void disableWing()
    {
        // This is an editor shortcut on the component's context menu. Clearing the flag brings the
        // buy button back on the next frame.
        PlayerPrefs.SetInt("PurchasedHawkWings", 0);
    }

    [ContextMenu("Disable FatBoy")]
    private void disableFatBoy()
    {
        PlayerPrefs.SetInt("PurchasedFatBoy", 0);
    }
}
