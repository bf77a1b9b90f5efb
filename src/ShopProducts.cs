/*
 * Holds the shop's product catalogue and the names of the equipped items. Each Products entry ties
 * a name, price, attack power and level to its models, images and UI elements. Start makes sure a
 * stored player level exists, and BackToMenu hands the list to ObjectManagerForGame through its
 * static field before loading MainMenu. CheckIsPurchased reads a stored purchase mark per product,
 * and MeshDisable hides the models of equipped items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopProducts : MonoBehaviour
{
    [Serializable]
    public class Products
    {
        public enum Area
        {
            Weapon,
            Head,
            Foot,
            Cape,
            Gauntlet
        }

        public string objectName;

        public int value;

        public int attackPower;

        public int level;

        public GameObject productModel;

        public GameObject productModel2;

        public Products.Area alan;

        public Sprite objectImage;

        public Sprite lockedImage;

        public Image locked;

        public Texture objectTexture;

        public Image tickImage;

        public Text levelText;

        public Text damageText;

        public Text valueText;

        public bool isPurchased;
    }

    public Button buyButton;

    public GameObject[] rewardObjeleri;

    public List<ShopProducts.Products> products = new List<ShopProducts.Products>();

    public int level;

    public int index;

    public GameObject playerLeftHandArea;

    public GameObject playerRightHandArea;

    public GameObject playerHeadArea;

    public GameObject playerRightFootArea;

    public GameObject playerLeftFootArea;

    public GameObject playerCapeArea;

    /// <summary>
    /// Equipped item names, compared with objectName in MeshDisable; a name that matches no product
    /// hides nothing.
    /// </summary>
    public string equippedWeapon;

    public string equippedCape;

    public string equippedGauntlet;

    public string equippedHead;

    public string equippedFoot;

    public string equippedTextureWeapon;

    public string equippedTextureCape;

    public string equippedTextureGauntlet;

    public string equippedTextureHead;

    public string equippedTextureFoot;

    public GameObject weapon;

    public GameObject cape;

    public GameObject gauntlet;

    public GameObject helmet;

    public GameObject foot;

    public void BackToMenu()
    {
        // Assigns the same list object, not a copy, so later changes to it are seen through the
        // static field.
        ObjectManagerForGame.shopProducts = this.products;
        Application.LoadLevel("MainMenu");
    }

    private void Start()
    {
        // Exact name match here, unlike the substring tests used elsewhere.
        if (Application.loadedLevelName == "MainMenu")
        {
            base.GetComponent<RandomReward>().itemler = this.products;
        }
        this.level = PlayerPrefs.GetInt("PlayerLevel");
        // A missing key reads as 0, so the first run stores level 1.
        if (this.level == 0)
        {
            PlayerPrefs.SetInt("PlayerLevel", 1);
            this.level = 1;
        }
    }

    /// <summary>
    /// For each product whose name equals any equipped name, turns off the first MeshRenderer found
    /// on or under its productModel; a name matching several slots is hidden once per match.
    /// </summary>
    public void MeshDisable()
    {
        for (int i = 0; i < this.products.Count; i++)
        {
            if (this.products[i].objectName == this.equippedWeapon)
            {
                this.products[i].productModel.transform.GetComponentInChildren<MeshRenderer>().enabled = false;
            }
            if (this.products[i].objectName == this.equippedCape)
            {
                this.products[i].productModel.transform.GetComponentInChildren<MeshRenderer>().enabled = false;
            }
            if (this.products[i].objectName == this.equippedGauntlet)
            {
                this.products[i].productModel.transform.GetComponentInChildren<MeshRenderer>().enabled = false;
            }
            if (this.products[i].objectName == this.equippedHead)
            {
                this.products[i].productModel.transform.GetComponentInChildren<MeshRenderer>().enabled = false;
            }
            if (this.products[i].objectName == this.equippedFoot)
            {
                this.products[i].productModel.transform.GetComponentInChildren<MeshRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// A product counts as bought when the key UserWeapon plus its name holds a non-empty string,
    /// and the prefix is the same for every area. The tick is shown or hidden through its
    /// CanvasGroup alpha.
    /// </summary>
    public void CheckIsPurchased(int index)
    {
        if (PlayerPrefs.GetString("UserWeapon" + this.products[index].objectName) != string.Empty)
        {
            this.products[index].isPurchased = true;
            this.products[index].tickImage.GetComponent<CanvasGroup>().alpha = 1f;
        }
        else
        {
            this.products[index].isPurchased = false;
            this.products[index].tickImage.GetComponent<CanvasGroup>().alpha = 0f;
        }
    }
}
