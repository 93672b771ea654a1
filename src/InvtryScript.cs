/*
 * Shows an inventory entry only for items marked as purchased. It checks both purchase keys every
 * frame, so a purchase made elsewhere appears without a reload.
 */
using UnityEngine;

public class InvtryScript : MonoBehaviour
{
    public GameObject HawkWing;

    public GameObject FatBoy;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        CheckFatBoy();
        CheckHawkWing();
    }

    void CheckHawkWing()
    {
        // Only 1 counts as bought. A missing key reads as 0 and hides the entry.
        if (PlayerPrefs.GetInt("PurchasedHawkWings",0) == 1)
        {
            HawkWing.SetActive(true);
        }
        else
        {
            HawkWing.SetActive(false);
        }
    }
    void CheckFatBoy()
    {
        if (PlayerPrefs.GetInt("PurchasedFatBoy",0) == 1)
        {
            FatBoy.SetActive(true);
        }
        else
        {
            FatBoy.SetActive(false);
        }
    }
}
