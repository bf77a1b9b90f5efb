/*
 * Drives a horizontal strip of product or skin cards; a card is selected by overlapping a 2D
 * collider named "Buyut". On entering it, a card raises and brightens itself and writes its
 * product's name, level and price to shared labels. It then hands the product to BuySystem, or its
 * index to SkinBuySystem when isSkin is set, and previews its model by hiding others of the same
 * area. While it stays inside, the card slides its parent strip toward centring itself and styles
 * one more neighbour on each side per step, tilting, lowering and fading them. deger and degereksi
 * record how far that fan-out has reached and are reset on each entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ExecuteInEditMode makes Start run in the editor too, so the lookups and renaming there also
/// happen outside play mode.
/// </summary>
[ExecuteInEditMode]
public class Detector : MonoBehaviour
{
    public bool secili;
    public List<GameObject> siradakiler;
    public int index;
    public GameObject parentObj;
    public GameObject triggerPos;
    /// <summary>
    /// Signed spacing of one card in the parent's units, computed on entry. It is negative, so the
    /// strip's target moves left as the index grows.
    /// </summary>
    int olcu;
    /// <summary>
    /// This card's sibling index, used both to centre the strip and to find its neighbours.
    /// </summary>
    public int ind;
    /// <summary>
    /// Offsets of the next right (deger) and left (degereksi) neighbour to style; each moves
    /// outward by one after a neighbour is styled.
    /// </summary>
    public int deger = 1;
    public int degereksi = -1;

    /// <summary>
    /// Index into ShopProducts.products, or into skinBuySystem.skinler for skin cards.
    /// </summary>
    public int productIndex;
    public ShopProducts urunler;
    public Text productNameText;
    public Text productLevel;
    public Text productPrice;
    public Text productDamage;
    public BuySystem buyButton;

    /// <summary>
    /// Tints for the selected card (renk), left neighbours (renk1) and right neighbours (renk2);
    /// their alpha is overwritten before each use.
    /// </summary>
    public Color renk;
    public Color renk1;
    public Color renk2;

    public bool isSkin;
    public SkinBuySystem skinBuySystem;

    /// <summary>
    /// Filled by ObjeKapat from the saved equipment keys.
    /// </summary>
    public string equippedWeapon;
    public string equippedCape;
    public string equippedGauntlet;
    public string equippedHead;
    public string equippedFoot;

    // Use this for initialization
    void Start()
    {
        if (!isSkin)
        {
            ind = transform.GetSiblingIndex();

            // The shared list is found by tag and the labels and buy button by object name, so
            // those objects must be active and uniquely named.
            urunler = GameObject.FindGameObjectWithTag("Products").GetComponent<ShopProducts>();
            // The card's GameObject is renamed after its product.
            name = urunler.products[productIndex].objectName;
            productNameText = GameObject.Find("productNameText").GetComponent<Text>();
            productLevel = GameObject.Find("productLevel").GetComponent<Text>();
            productPrice = GameObject.Find("productPrice").GetComponent<Text>();
            productDamage = GameObject.Find("productDamage").GetComponent<Text>();
            buyButton = GameObject.Find("BuyButton").GetComponent<BuySystem>();

            transform.GetChild(0).GetComponent<Image>().sprite = urunler.products[productIndex].objectImage;

            // Stores this card's second child Image in the product entry before CheckIsPurchased
            // runs for this index, so the list can reach this card's tick mark.
            urunler.products[productIndex].tickImage = transform.GetChild(1).GetComponent<Image>();

            urunler.CheckIsPurchased(productIndex);
        }
        else if (isSkin)
        {
            ind = transform.GetSiblingIndex();

            name = skinBuySystem.skinler[productIndex].skinName;
            productNameText = GameObject.Find("productNameText").GetComponent<Text>();
            productLevel = GameObject.Find("productLevel").GetComponent<Text>();
            productPrice = GameObject.Find("productPrice").GetComponent<Text>();
            productDamage = GameObject.Find("productDamage").GetComponent<Text>();
            transform.GetChild(0).GetComponent<Image>().sprite = skinBuySystem.skinler[productIndex].skinSprite;


            // Each skin card re-checks every skin and sets each tick's CanvasGroup alpha to 1 when
            // owned and 0 otherwise. With five skin cards, each skin is checked five times.
            for (int i = 0; i < skinBuySystem.skinler.Count; i++)
            {
                skinBuySystem.CheckIsPurchased(i);

                if (skinBuySystem.skinler[i].isPurchased)
                {
                    skinBuySystem.skinler[i].tickImage.GetComponent<CanvasGroup>().alpha = 1f;
                }
                else
                {
                    skinBuySystem.skinler[i].tickImage.GetComponent<CanvasGroup>().alpha = 0f;
                }

            }


        }


    }


    public void OnTriggerEnter2D(Collider2D trigger)
    {
        // Only the collider named "Buyut" selects a card; isSkin chooses the branch.
        if (trigger.name == "Buyut" && !isSkin)
        {
            // Re-enables BuySystem, which the skin branch disables, so its per-frame ownership
            // check resumes.
            buyButton.GetComponent<BuySystem>().enabled = true;

            // Uses integer division: a parent 1000 wide with 5 children gives olcu = -200.
            olcu = -((int)parentObj.GetComponent<RectTransform>().sizeDelta.x / parentObj.transform.childCount);
            // The selected card sits at y 35 with sorting order 1, above neighbours whose orders
            // are set to -1, -2 and so on in OnTriggerStay2D.
            GetComponent<RectTransform>().anchoredPosition3D = new Vector3(GetComponent<RectTransform>().anchoredPosition3D.x, 35, 0);
            GetComponent<Canvas>().sortingOrder = 1;


            // Forces full opacity and zero tilt, undoing any fading or rotation the card received
            // while it was another card's neighbour.
            renk.a = 1;
            GetComponent<Image>().color = renk;

            transform.GetChild(0).GetComponent<Image>().color = renk;
            GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);

            productNameText.text = urunler.products[productIndex].objectName;
            productLevel.text = "Level: " + urunler.products[productIndex].level;
            productPrice.text = "Price: " + urunler.products[productIndex].value + " C";
            productDamage.text = string.Empty;


            buyButton.products = urunler.products[productIndex];


            urunler.CheckIsPurchased(productIndex);

            // Hands the product, this card and its index to BuySystem, which relabels the button
            // at once.
            buyButton.GetItem(urunler.products[productIndex], this.gameObject, productIndex);



            // Restarts the fan-out from the nearest neighbours for the new selection.
            deger = 1;
            degereksi = -1;

            // Hides every active model that shares the new product's area (alan) but is a
            // different model object, along with its productModel2 when present.
            for (int i = 0; i < urunler.products.Count; i++)
            {
                if (urunler.products[i].productModel.activeSelf)
                {
                    if (urunler.products[productIndex].productModel != urunler.products[i].productModel && urunler.products[productIndex].alan == urunler.products[i].alan)
                    {
                        urunler.products[i].productModel.SetActive(false);
                        if (urunler.products[i].productModel2 != null)
                        {
                            urunler.products[i].productModel2.SetActive(false);
                        }
                    }
                }
            }

            // Foot and Gauntlet products show both models; a product of any other area, such as
            // Head, turns on productModel alone.
            if (urunler.products[productIndex].alan != ShopProducts.Products.Area.Foot && urunler.products[productIndex].alan != ShopProducts.Products.Area.Gauntlet)
            {
                urunler.products[productIndex].productModel.SetActive(true);
            }
            else if (urunler.products[productIndex].alan == ShopProducts.Products.Area.Foot)
            {
                urunler.products[productIndex].productModel.SetActive(true);
                urunler.products[productIndex].productModel2.SetActive(true);
            }
            else if (urunler.products[productIndex].alan == ShopProducts.Products.Area.Gauntlet)
            {
                urunler.products[productIndex].productModel.SetActive(true);
                urunler.products[productIndex].productModel2.SetActive(true);
            }
        }
        else if (trigger.name == "Buyut" && isSkin )
        {
            // Skin cards disable BuySystem, which stops its Update from relabelling its button,
            // and pass only their index to SkinBuySystem.
            buyButton.GetComponent<BuySystem>().enabled = false;

            olcu = -((int)parentObj.GetComponent<RectTransform>().sizeDelta.x / parentObj.transform.childCount);


            GetComponent<RectTransform>().anchoredPosition3D = new Vector3(GetComponent<RectTransform>().anchoredPosition3D.x, 35, 0);
            GetComponent<Canvas>().sortingOrder = 1;
             

            renk.a = 1;
            GetComponent<Image>().color = renk;

            transform.GetChild(0).GetComponent<Image>().color = renk;
            GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);


            deger = 1;
            degereksi = -1;
            skinBuySystem.GetSkinIndex(productIndex);
        }


    }
    /// <summary>
    /// Keeps an active model only if its name matches the equipped item of its area.
    /// </summary>
    public void ObjeKapat()
    {
        // The five saved names are read fresh on each call.
        equippedCape = PlayerPrefs.GetString("Cape");
        equippedGauntlet = PlayerPrefs.GetString("Gauntlet");
        equippedWeapon = PlayerPrefs.GetString("Weapon");
        equippedHead = PlayerPrefs.GetString("Head");
        equippedFoot = PlayerPrefs.GetString("Foot");

        for (int i = 0; i < urunler.products.Count; i++)
        {
            // Only active models are examined, so this can hide models but never show a hidden
            // one.
            if (urunler.products[i].productModel.activeSelf)
            {
                // Each area check stands alone: a name match keeps the model whatever its area,
                // and a mismatch hides it only when it belongs to that area. With "Cape" saved as
                // A, an active cape B is hidden by the cape check and left alone by the other
                // four, unless its name matches another saved name.
                if (urunler.products[i].objectName == equippedWeapon)
                {
                    urunler.products[i].productModel.SetActive(true);
                }
                else if (urunler.products[i].alan == ShopProducts.Products.Area.Weapon)
                {
                    urunler.products[i].productModel.SetActive(false);
                }

                if (urunler.products[i].objectName == equippedGauntlet)
                {
                    urunler.products[i].productModel.SetActive(true);
                }
                else if (urunler.products[i].alan == ShopProducts.Products.Area.Gauntlet)
                {
                    urunler.products[i].productModel.SetActive(false);
                }

                if (urunler.products[i].objectName == equippedCape)
                {
                    urunler.products[i].productModel.SetActive(true);
                }
                else if (urunler.products[i].alan == ShopProducts.Products.Area.Cape)
                {
                    urunler.products[i].productModel.SetActive(false);
                }

                if (urunler.products[i].objectName == equippedHead)
                {
                    urunler.products[i].productModel.SetActive(true);
                }
                else if (urunler.products[i].alan == ShopProducts.Products.Area.Head)
                {
                    urunler.products[i].productModel.SetActive(false);
                }

                if (urunler.products[i].objectName == equippedFoot)
                {
                    urunler.products[i].productModel.SetActive(true);
                }
                else if (urunler.products[i].alan == ShopProducts.Products.Area.Foot)
                {
                    urunler.products[i].productModel.SetActive(false);
                }
            }

        }
    }


    public void OnTriggerExit2D(Collider2D trigger)
    {
        if (trigger.name == "Buyut")
        {
        }
    }

    /// <summary>
    /// Runs on each physics step while the card overlaps "Buyut"; each call moves the strip and
    /// styles at most one more neighbour per side.
    /// </summary>
    public void OnTriggerStay2D(Collider2D trigger)
    {
        if (trigger.name == "Buyut")
        {
            // Eases the strip toward x = olcu × ind − olcu / 2 with factor 0.2 per step. With olcu
            // -200 and ind 2, that target is -400 − (-100) = -300.
            parentObj.transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.Slerp(parentObj.transform.GetComponent<RectTransform>().anchoredPosition3D, new Vector3(olcu * ind - olcu / 2, 0, 0), 0.2f);

            // When ind + deger passes the last child, GetChild throws and the empty catch leaves
            // deger unchanged, so the fan-out stops at the strip's edge.
            try
            {
                if (parentObj.transform.GetChild(ind + deger) != null)
                {
                    // The right neighbour at distance deger gets y = 40 − 20·deger, tilt
                    // −5°·deger, alpha 1 − deger/3.7 and sorting order −deger. deger 1 gives y 20,
                    // −5° and alpha about 0.73; deger 2 gives y 0, −10° and alpha about 0.46.
                    parentObj.transform.GetChild(ind + deger).GetComponent<RectTransform>().anchoredPosition = new Vector2(parentObj.transform.GetChild(ind + deger).GetComponent<RectTransform>().anchoredPosition.x, 40 - deger * 20);
                    parentObj.transform.GetChild(ind + deger).transform.localEulerAngles = new Vector3(0, 0, -deger * 5);

                    renk2.a = 1 - deger / 3.7f;

                    Color a;
                    // The tick image keeps its own colour and takes only the new alpha, while the
                    // frame and icon take renk2 whole.
                    a = parentObj.transform.GetChild(ind + deger).transform.GetChild(1).GetComponent<Image>().color;
                    a.a = 1 - deger / 3.7f;

                    parentObj.transform.GetChild(ind + deger).GetComponent<Canvas>().sortingOrder = -deger;

                    parentObj.transform.GetChild(ind + deger).GetComponent<Image>().color = renk2;
                    parentObj.transform.GetChild(ind + deger).transform.GetChild(0).GetComponent<Image>().color = renk2;
                    parentObj.transform.GetChild(ind + deger).transform.GetChild(1).GetComponent<Image>().color = a;

                    deger++;
                }

            }
            catch (System.Exception)
            {

            }


            // The left side mirrors the right: an index below zero also throws and is swallowed,
            // which ends the fan-out there.
            try
            {
                if (parentObj.transform.GetChild(ind + degereksi) != null)
                {
                    // degereksi −1 gives y 20, tilt +5°, sorting order −1 and alpha about 0.73,
                    // matching the first right neighbour.
                    parentObj.transform.GetChild(ind + degereksi).GetComponent<RectTransform>().anchoredPosition3D = new Vector3(parentObj.transform.GetChild(ind + degereksi).GetComponent<RectTransform>().anchoredPosition3D.x, 40 - degereksi * -20, 0);
                    parentObj.transform.GetChild(ind + degereksi).transform.localEulerAngles = new Vector3(0, 0, -degereksi * 5);
                    parentObj.transform.GetChild(ind + degereksi).GetComponent<Canvas>().sortingOrder = degereksi;

                    renk1.a = 1 + degereksi / 3.7f;

                    Color b;
                    b = parentObj.transform.GetChild(ind + degereksi).transform.GetChild(1).GetComponent<Image>().color;
                    b.a = 1 + degereksi / 3.7f;

                    parentObj.transform.GetChild(ind + degereksi).transform.GetChild(0).GetComponent<Image>().color = renk1;
                    parentObj.transform.GetChild(ind + degereksi).GetComponent<Image>().color = renk1;
                    parentObj.transform.GetChild(ind + degereksi).transform.GetChild(1).GetComponent<Image>().color = b;

                    degereksi--;
                }
            }
            catch 
            {

            }



        }
    }
}
