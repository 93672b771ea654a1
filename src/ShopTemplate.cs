/*
 * Holds the four text fields of one shop panel, which ShopManager fills by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopTemplate : MonoBehaviour
{
   public Text itemName;

   public Text description;

   public Text price;

   public Text buy;

}
