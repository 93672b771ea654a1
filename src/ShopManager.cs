/*
 * Fills the shop panels from the item assets and enables each buy button only while the saved coin
 * total covers its price, rechecking every frame. The three arrays are matched by index, so
 * shopPanels and purchaseButton need at least as many entries as shopItemSO, and each button must
 * pass its own index to Purchased.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{

    public ShopItemSO[] shopItemSO;

    public ShopTemplate[] shopPanels;

    public Button[] purchaseButton;

    public int totalCoin;


    // Start is called before the first frame update
    void Start()
    {
        LoadPanels();
        CheckMoney();
    }

    // Update is called once per frame
    void Update()
    {
        CheckMoney();
    }

    public void CheckMoney()
    {
        totalCoin = PlayerPrefs.GetInt("TotalCoin", 0);

        for (int i = 0; i < shopItemSO.Length; i++)
        {
            if (shopItemSO[i].price > totalCoin)
            {
                purchaseButton[i].interactable = false;
                shopPanels[i].buy.text = "YOU ARE BROKE!";
            }
            else
            {
                shopPanels[i].buy.text = "BUY!";
                purchaseButton[i].interactable = true;
            }
        }
    }

    public void Purchased(int BtnNum)
    {
        // This compares against totalCoin as cached by the last CheckMoney. For example, with 120
        // coins and a price of 100, 20 is saved.
        if (shopItemSO[BtnNum].price <= totalCoin)
        {
            
            PlayerPrefs.SetInt("TotalCoin", totalCoin - shopItemSO[BtnNum].price);

            // Only this button is hidden. No owned-item flag is written here.
            purchaseButton[BtnNum].gameObject.SetActive(false);

            CheckMoney();

        }
    }

    public void LoadPanels()
    {
        for (int i = 0; i < shopItemSO.Length; i++)
        {
            shopPanels[i].itemName.text = shopItemSO[i].itemName;
            shopPanels[i].description.text = shopItemSO[i].description;
            shopPanels[i].price.text = shopItemSO[i].price.ToString();
            // CheckMoney in Start overwrites this buy text right away.
            shopPanels[i].buy.text = shopItemSO[i].buy;
        }
    }


    
    [ContextMenu("Reset Coin Value")]
    private void resetCoin(){
        
        PlayerPrefs.SetInt("TotalCoin", 0);
    }

    [ContextMenu("Add 1000 coins")]
    private void newCoin(){
        int TotalCoin = PlayerPrefs.GetInt("TotalCoin", 0);
        TotalCoin = TotalCoin + 1000;
        PlayerPrefs.SetInt("TotalCoin", TotalCoin);
        
    }
    
}
