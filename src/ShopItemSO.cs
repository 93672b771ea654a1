/*
 * Asset holding the name, text and price of one shop entry, which ShopManager reads to fill its
 * panels.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ShopItemSO", menuName="ShopScripts/ShopItemSO.cs/New Shop Item")]
public class ShopItemSO : ScriptableObject
{
    public string itemName;
    public string description;

    public int price;
    
    public string buy;
}
