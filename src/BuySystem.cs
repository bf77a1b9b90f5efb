/*
 * Runs the shop's buy/equip button and restores the saved outfit. A selector calls GetItem with
 * the product under focus. CheckPlayerHaveItem then checks the PlayerPrefs key "UserWeapon" plus
 * the product's objectName to choose between buying and equipping, and relabels the button in the
 * system language. Update repeats that check and re-reads the saved money every frame.
 * OnPointerClick charges and records a purchase, shows the failure popup, or equips an owned item;
 * on success or equip it writes the product's name under the area key "Cape", "Foot", "Gauntlet"
 * or "Head". ObjeAc reads those same keys to show each saved model and hide the rest of its area.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class BuySystem : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Product currently behind the button. It is set by GetItem and also directly by Detector, and
    /// it is read by every label, price check and save in this class.
    /// </summary>
    public ShopProducts.Products products;
    public static ShopProducts.Products urun;
    public int userMoney;
    public int userLevel;
    public GameObject successPopUp;
    public GameObject failPopUp;
    public GameObject incomingSlot;
    public Text userMoneyText;
    public Text userLevelText;
    public Text userNameText;
    /// <summary>
    /// Opposite flags set together by CheckPlayerHaveItem: canPurchase when no ownership record
    /// exists, canEquip when one does. OnPointerClick branches on canEquip.
    /// </summary>
    public bool canPurchase;
    public bool canEquip;
    public int currentExp;
    /// <summary>
    /// Experience needed for the current level, filled by ExpCalculator as level × 500.
    /// </summary>
    public int targetExp;
    public Slider levelSlider;
    /// <summary>
    /// Index of the selected product in the ShopProducts list; it is passed back to
    /// ShopProducts.CheckIsPurchased after a purchase.
    /// </summary>
    public int indexCount;
    public List<GameObject> giyilecekler;
    public GameObject activeMake;
    public ShopProducts shopProducts;


    /// <summary>
    /// Loads the saved money, target experience and current experience, finds the popups and money
    /// label by name, and then applies the saved outfit through ObjeAc.
    /// </summary>
    void Start()
    {

        userMoney = PlayerPrefs.GetInt("UserMoney");


        // GameObject.Find returns only active objects, so both popups must be active when the
        // scene starts. They are revealed later through their CanvasGroup rather than SetActive.
        successPopUp = GameObject.Find("successPopUp");
        failPopUp = GameObject.Find("failPopUp");


        userMoneyText = GameObject.Find("UserMoney").GetComponent<Text>();
        userMoneyText.text = PlayerPrefs.GetInt("UserMoney") + " C";

        // The target comes from the saved level; a missing "PlayerLevel" key reads as 0, giving a
        // target of 0.
        ExpCalculator(PlayerPrefs.GetInt("PlayerLevel"));
        currentExp = PlayerPrefs.GetInt("PlayerCurrentExp");

        ObjeAc();
    }

    public void OnEnable()
    {
        // Empties the Button's onClick list, so clicks on this object are handled through
        // OnPointerClick instead.
        GetComponent<Button>().onClick.RemoveAllListeners();
    }

    /// <summary>
    /// For each area with a saved name, finds the product by objectName, shows its model, and
    /// queues every other model of that area to be hidden a frame later. An empty key skips the
    /// area entirely, so nothing is hidden there.
    /// </summary>
    public void ObjeAc()
    {
        if (PlayerPrefs.GetString("Cape") != string.Empty)
        {
            // The saved name is the product's objectName; Find returns null if nothing matches.
            ShopProducts.Products p = shopProducts.products.Find(x => x.objectName == PlayerPrefs.GetString("Cape"));
            p.productModel.SetActive(true);

            for (int i = 0; i < shopProducts.products.Count; i++)
            {
                // Rivals are chosen by the same area (alan) and a different productModel
                // reference, so the saved product itself is never queued.
                if (shopProducts.products[i].productModel != p.productModel && shopProducts.products[i].alan == p.alan)
                {
                    StartCoroutine(DeAktifEt(shopProducts.products[i].productModel));
                }
            }
        }


        if (PlayerPrefs.GetString("Foot") != string.Empty)
        {
            ShopProducts.Products p = shopProducts.products.Find(x => x.objectName == PlayerPrefs.GetString("Foot"));
            p.productModel.SetActive(true);
            // Foot and Gauntlet products carry a second model that is shown together with the
            // first.
            p.productModel2.SetActive(true);

            for (int i = 0; i < shopProducts.products.Count; i++)
            {
                if (shopProducts.products[i].productModel != p.productModel && shopProducts.products[i].alan == p.alan)
                {
                    StartCoroutine(DeAktifEt(shopProducts.products[i].productModel));
                    // A rival may have no second model, so productModel2 is checked before it is
                    // queued.
                    if (shopProducts.products[i].productModel2 != null)
                    {
                        StartCoroutine(DeAktifEt(shopProducts.products[i].productModel2));
                    }
                }
            }
        }



        if (PlayerPrefs.GetString("Gauntlet") != string.Empty)
        {
            ShopProducts.Products p = shopProducts.products.Find(x => x.objectName == PlayerPrefs.GetString("Gauntlet"));
            p.productModel.SetActive(true);
            p.productModel2.SetActive(true);

            for (int i = 0; i < shopProducts.products.Count; i++)
            {
                if (shopProducts.products[i].productModel != p.productModel && shopProducts.products[i].alan == p.alan)
                {
                    StartCoroutine(DeAktifEt(shopProducts.products[i].productModel));
                    if (shopProducts.products[i].productModel2 != null)
                    {
                        StartCoroutine(DeAktifEt(shopProducts.products[i].productModel2));
                    }
                }
            }
        }


        if (PlayerPrefs.GetString("Head") != string.Empty)
        {
            ShopProducts.Products p = shopProducts.products.Find(x => x.objectName == PlayerPrefs.GetString("Head"));
            p.productModel.SetActive(true);

            for (int i = 0; i < shopProducts.products.Count; i++)
            {
                if (shopProducts.products[i].productModel != p.productModel && shopProducts.products[i].alan == p.alan)
                {
                    StartCoroutine(DeAktifEt(shopProducts.products[i].productModel));
                }
            }
        }



    }

    /// <summary>
    /// Yielding a plain value makes Unity resume the coroutine on the next frame, so the object is
    /// switched off one frame after ObjeAc queues it.
    /// </summary>
    public IEnumerator DeAktifEt(GameObject toDeactive)
    {

        yield return 1f;
        toDeactive.SetActive(false);
    }


    /// <summary>
    /// Sets targetExp to level × 500 when level is 0 to 29; for example, level 4 gives 2000. Any
    /// other level never matches the loop and leaves targetExp unchanged.
    /// </summary>
    public void ExpCalculator(int level)
    {


        for (int i = 0; i < 30; i++)
        {
            if (i == level)
            {
                targetExp = i * 500;
            }
        }
    }



    /// <summary>
    /// Public entry that re-applies the saved outfit by running ObjeAc again.
    /// </summary>
    public void Ayarla()
    {
        ObjeAc();
    }

    /// <summary>
    /// Called by Detector when a card reaches the "Buyut" trigger. It stores the product and its
    /// card, relabels the button, then records the index used after a purchase.
    /// </summary>
    public void GetItem(ShopProducts.Products item, GameObject obj, int index)
    {
        products = item;
        incomingSlot = obj;
        CheckPlayerHaveItem();
        indexCount = index;

    }

    public void CheckPlayerHaveItem()
    {
        // PlayerPrefs returns an empty string for a missing key, and that means not owned; any
        // stored value counts as owned. The record is kept per objectName for products of every
        // area.
        string isEquipped = PlayerPrefs.GetString("UserWeapon" + products.objectName);

        if (isEquipped == string.Empty)
        {
            canPurchase = true;
            canEquip = false;

            // The caption on the first child's Text follows the device language; unlisted
            // languages fall back to English.
            switch (Application.systemLanguage)
            {

                case SystemLanguage.English:
                    transform.GetChild(0).GetComponent<Text>().text = "Buy";
                    break;
                case SystemLanguage.Turkish:
                    transform.GetChild(0).GetComponent<Text>().text = "Satin Al";
                    break;
                case SystemLanguage.Russian:
                    transform.GetChild(0).GetComponent<Text>().text = "купить";
                    break;
                case SystemLanguage.Spanish:
                    transform.GetChild(0).GetComponent<Text>().text = "Comprar";
                    break;
                case SystemLanguage.Portuguese:
                    transform.GetChild(0).GetComponent<Text>().text = "Comprar";
                    break;
                default:
                    transform.GetChild(0).GetComponent<Text>().text = "Buy";
                    break;

            }

            
        }
        else
        {
            canPurchase = false;
            canEquip = true;

            // Same language table with the equip captions for owned products.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    transform.GetChild(0).GetComponent<Text>().text = "Equip";
                    break;
                case SystemLanguage.Turkish:
                    transform.GetChild(0).GetComponent<Text>().text = "Giy";
                    break;
                case SystemLanguage.Russian:
                    transform.GetChild(0).GetComponent<Text>().text = "оборудовать";
                    break;
                case SystemLanguage.Spanish:
                    transform.GetChild(0).GetComponent<Text>().text = "Equipar";
                    break;
                case SystemLanguage.Portuguese:
                    transform.GetChild(0).GetComponent<Text>().text = "Equipar";
                    break;
                default:
                    transform.GetChild(0).GetComponent<Text>().text = "Equip";
                    break;
            }

            

            
        }
    }

    /// <summary>
    /// Handles a purchase when the product is not owned, then separately checks canEquip for
    /// equipping. A purchase succeeds when money is at least the price or the price is 0. With
    /// money 300 and price 300 it succeeds and leaves 0; with money 200 and price 300 it shows the
    /// failure popup and saves nothing.
    /// </summary>
    public void OnPointerClick(PointerEventData data)
    {

        // Eğer üzerinde tiklanan urun alinabilirse
        if (!canEquip)
        {
            // Eger paramiz urunumuzu alabilecek miktardaysa
            if (userMoney > products.value || userMoney == products.value || products.value == 0)
            {
                //Basarili alma pop upu aktif hale gelir
                successPopUp.GetComponent<CanvasGroup>().alpha = 1;
                // Alpha alone only makes the popup visible; interactable and blocksRaycasts also
                // let it take clicks.
                successPopUp.GetComponent<CanvasGroup>().interactable = true;
                successPopUp.GetComponent<CanvasGroup>().blocksRaycasts = true;


                // The message goes to the popup's second child Text and names the product.
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.English:
                        successPopUp.transform.GetChild(1).GetComponent<Text>().text = "Purchased: " + products.objectName;
                        break;
                    case SystemLanguage.Turkish:
                        successPopUp.transform.GetChild(1).GetComponent<Text>().text = "Satin Alindi: " + products.objectName;
                        break;
                    case SystemLanguage.Russian:
                        successPopUp.transform.GetChild(1).GetComponent<Text>().text = "купленный: " + products.objectName;
                        break;
                    case SystemLanguage.Spanish:
                        successPopUp.transform.GetChild(1).GetComponent<Text>().text = "Comprado: " + products.objectName;
                        break;
                    case SystemLanguage.Portuguese:
                        successPopUp.transform.GetChild(1).GetComponent<Text>().text = "Comprado: " + products.objectName;
                        break;
                    default:
                        successPopUp.transform.GetChild(1).GetComponent<Text>().text = "Purchased: " + products.objectName;
                        break;

                }
                //Urunumuzu kaydederiz
                PlayerPrefs.SetString("UserWeapon" + products.objectName, products.objectName + products.objectTexture);
                //Yeniden URunleri kontrol etmesi ıcın shop products scriptindeki CheckIsPurchased fonksiyonunu indexCount parametresiyle gonderiyoruz
                GameObject.FindGameObjectWithTag("Products").GetComponent<ShopProducts>().CheckIsPurchased(indexCount);
                //Urun aldiktan sonra paramizdan onun fiyatini dusuruyoruz
                userMoney -= products.value;
                //Ardindan kaydediyoruz
                PlayerPrefs.SetInt("UserMoney", userMoney);
                //Ardindan yazilarimiz guncelliyoruz
                userMoneyText.text = PlayerPrefs.GetInt("UserMoney") + " C";
                //Urunu da oyuncuya gıydiriyoruz
                switch (products.alan)
                {
                    // Saves the product as the equipped item of its area. Areas outside these
                    // four, such as Weapon, are only recorded as owned.
                    case ShopProducts.Products.Area.Cape:
                        PlayerPrefs.SetString("Cape", products.objectName);
                        break;
                    case ShopProducts.Products.Area.Foot:
                        PlayerPrefs.SetString("Foot", products.objectName);
                        break;
                    case ShopProducts.Products.Area.Gauntlet:
                        PlayerPrefs.SetString("Gauntlet", products.objectName);
                        break;
                    case ShopProducts.Products.Area.Head:
                        PlayerPrefs.SetString("Head", products.objectName);
                        break;
                    default:
                        break;
                }
            }
            //Ama eğer paramiz azsa
            else if (userMoney < products.value)
            {
                //Basarısız alma pop upu aktif hale gelir
                failPopUp.GetComponent<CanvasGroup>().alpha = 1;
                // Same three CanvasGroup settings as the success popup; nothing is charged or
                // saved on this path.
                failPopUp.GetComponent<CanvasGroup>().interactable = true;
                failPopUp.GetComponent<CanvasGroup>().blocksRaycasts = true;

                switch (Application.systemLanguage)
                {
                    case SystemLanguage.English:
                        failPopUp.transform.GetChild(1).GetComponent<Text>().text = "Purchase Failed: " + products.objectName;
                        break;
                    case SystemLanguage.Turkish:
                        failPopUp.transform.GetChild(1).GetComponent<Text>().text = "İslem Tamamlanmadı!: " + products.objectName;
                        break;
                    case SystemLanguage.Russian:
                        failPopUp.transform.GetChild(1).GetComponent<Text>().text = "Не удалось совершить покупку: " + products.objectName;
                        break;
                    case SystemLanguage.Spanish:
                        failPopUp.transform.GetChild(1).GetComponent<Text>().text = "La compra falló: " + products.objectName;
                        break;
                    case SystemLanguage.Portuguese:
                        failPopUp.transform.GetChild(1).GetComponent<Text>().text = "A compra falhou: " + products.objectName;
                        break;
                    default:
                        failPopUp.transform.GetChild(1).GetComponent<Text>().text = "Purchase Failed: " + products.objectName;
                        break;

                }
                
            }
        }

        // Tıkladıgımız urune. soluna tıkladıktan sonraki degisiklikler basariyla urun alinmasi degiskeniyle eslesir. 
        if (canEquip)
        {
            // Equipping reuses the success popup with an "Equipped" message and charges nothing.
            successPopUp.GetComponent<CanvasGroup>().alpha = 1;
            successPopUp.GetComponent<CanvasGroup>().interactable = true;
            successPopUp.GetComponent<CanvasGroup>().blocksRaycasts = true;

            switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    successPopUp.transform.GetChild(1).GetComponent<Text>().text = "Equipped: " + products.objectName + "!";
                    break;
                case SystemLanguage.Turkish:
                    successPopUp.transform.GetChild(1).GetComponent<Text>().text = "Giyildi: " + products.objectName + "!";
                    break;
                case SystemLanguage.Russian:
                    successPopUp.transform.GetChild(1).GetComponent<Text>().text = "оборудованный: " + products.objectName + "!";
                    break;
                case SystemLanguage.Spanish:
                    successPopUp.transform.GetChild(1).GetComponent<Text>().text = "Equipado: " + products.objectName + "!";
                    break;
                case SystemLanguage.Portuguese:
                    successPopUp.transform.GetChild(1).GetComponent<Text>().text = "Equipado: " + products.objectName + "!";
                    break;
                default:
                    successPopUp.transform.GetChild(1).GetComponent<Text>().text = "Equipped: " + products.objectName + "!";
                    break;
            

            }
            //Ardindan tıpkı urun alimindaki gibi oyuncumuzun giyinme durumuna urunumuz dahil ediliyor
            switch (products.alan)
            {
                // Writes the same area keys a purchase does; this method itself switches no model
                // on or off.
                case ShopProducts.Products.Area.Cape:
                    PlayerPrefs.SetString("Cape", products.objectName);
                    break;
                case ShopProducts.Products.Area.Foot:
                    PlayerPrefs.SetString("Foot", products.objectName);
                    break;
                case ShopProducts.Products.Area.Gauntlet:
                    PlayerPrefs.SetString("Gauntlet", products.objectName);
                    break;
                case ShopProducts.Products.Area.Head:
                    PlayerPrefs.SetString("Head", products.objectName);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Re-runs the ownership check every frame, so the caption flips from buy to equip as soon as
    /// the ownership record exists.
    /// </summary>
    void Update()
    {
        CheckPlayerHaveItem();
        userMoneyText.text = PlayerPrefs.GetInt("UserMoney") + " C";
        // Money is re-read from PlayerPrefs each frame, which overwrites any change to userMoney
        // that was not saved.
        userMoney = PlayerPrefs.GetInt("UserMoney");
    }




}
