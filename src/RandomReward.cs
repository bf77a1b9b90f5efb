using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits beside the main menu's ShopProducts, which hands it the catalogue to draw rewards from.
/// </summary>
public class RandomReward : MonoBehaviour
{
    public List<ShopProducts.Products> itemler = new List<ShopProducts.Products>();
}
