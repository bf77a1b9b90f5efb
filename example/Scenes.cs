/*
 * Builds each scene of the program in code and registers it with Host in build order, so the
 * scripts find the names, tags, components and references they look up. Register also fills
 * UFE.config.characters from Opponents and Skins. The order of those two arrays is shared by the
 * opponent textures, the opponent panels, the gear model names and the skin indices. Each scene
 * method creates root objects through the small helpers at the end and the shared builders
 * Fighter, Catalogue and Carousel. It then wires buttons to the methods of the scripts created
 * beside them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The build's scene list, each scene's objects built in code as the scene would hold them, with
/// the names, tags, components and wiring that the scripts look up. Art is a blank placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Order matters here. Opponent i gets texture i, panel "Panel (i)" and character 3 + i, so
    /// Pirate is character 6. Each name also prefixes that opponent's gear models, such as "Bandit
    /// Glove".
    /// </summary>
    public static readonly string[] Opponents = { "Bandit", "Viking", "Samurai", "Pirate" };
    /// <summary>
    /// Skin i costs i * 800 coins and is character i + 1. Classic is free and is character 1;
    /// Shadow costs 800 and is character 2.
    /// </summary>
    public static readonly string[] Skins = { "Classic", "Shadow" };

    public static void Register()
    {
        // A second call finds MainMenu already added and returns, so no scene is registered twice
        // and the characters are not rebuilt.
        if (Host.SceneIndex("MainMenu") >= 0)
            return;
        // Build indexes follow this order: MainMenu 0 (the one Program loads first), opponent 1,
        // TrainingRoom 2, TrainingRoomTutorial 3, EndlessMode 4 and MarketSahne 5.
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("opponent", Opponent);
        Host.AddScene("TrainingRoom", () => Fight(true));
        Host.AddScene("TrainingRoomTutorial", Tutorial);
        Host.AddScene("EndlessMode", () => Fight(false));
        Host.AddScene("MarketSahne", Market);
        // 0 the training dummy, 1 and 2 the skins, then one per opponent.
        UFE.config.characters = new[] { "Training Dummy" }.Concat(Skins).Concat(Opponents)
            .Select(n => new CharacterInfo { characterName = n }).ToArray();
    }

    static void MainMenu()
    {
        Add<AnaMenuGold>("AnaMenuGold").goldText = Label("GoldText");
        DayDetector dayDetector = Add<DayDetector>("DayDetector");
        // The reward panel starts both at alpha 0 and inactive, and it carries the
        // EMOpenCloseMotion that opens it.
        dayDetector.rewardPanel = Panel("RewardPanel");
        Label("yaziIci", dayDetector.rewardPanel.transform);
        dayDetector.rewardPanel.gameObject.AddComponent<EMOpenCloseMotion>();
        dayDetector.rewardPanel.gameObject.SetActive(false);
        // TutorialButton is parented before the panel is deactivated. It therefore exists, but it
        // stays out of GameObject.Find, and so out of the click command, until IlkGirisPanel is
        // shown.
        dayDetector.ilkGirisPanel = new GameObject("IlkGirisPanel");
        ButtonTo("TutorialButton", dayDetector.IlkGirisTutorialAt, dayDetector.ilkGirisPanel.transform);
        dayDetector.ilkGirisPanel.SetActive(false);
        ButtonTo("MarketButton", dayDetector.GoToMarket);

        Add<Amr_Scene>("Amr_Scene");
        Panel("OdulEkrani");
        new GameObject("ChestBul");
        ButtonTo("ReklamButton", null).tag = "reklambut";

        // Here ShopProducts gets the catalogue without a fighter, so its products have no models.
        // RandomReward sits on the same object.
        GameObject shop = new GameObject("ShopProducts", typeof(ShopProducts), typeof(RandomReward));
        shop.GetComponent<ShopProducts>().products = Catalogue(null);

        Add<AdmobMainMenu>("AdmobMainMenu");
        HeyzapReklamSistemi heyzap = Add<HeyzapReklamSistemi>("HeyzapReklamSistemi");
        ButtonTo("RewardedButton", heyzap.RewardedShow);
        ButtonTo("InterstitialButton", heyzap.IntersitialShow);

        localizationManager label = new GameObject("PlayLabel", typeof(Text), typeof(localizationManager)).GetComponent<localizationManager>();
        label.eng = "Play";
        label.tur = "Oyna";
        label.ru = "Играть";
        label.por = "Jogar";
        label.isp = "Jugar";

        GameObject bird = new GameObject("Bird", typeof(MeshRenderer), typeof(kusAnim));
        bird.GetComponent<MeshRenderer>().material = new Material { mainTexture = new Texture2D(0, 0) { name = "birdSheet" } };
        bird.transform.position = new Vector3(8, 3, 0);

        Fighter("MenuFighter", null);
    }

    static void Opponent()
    {
        opponentScreen screen = Add<opponentScreen>("opponentScreen");
        screen.tex = Opponents.Select(n => new Texture2D(0, 0) { name = n }).ToArray();
        screen.opponent_text = Label("OpponentText");
        screen.uyari = Add<Animator>("Uyari");
        screen.loading = new GameObject("Loading");
        screen.loading.SetActive(false);
        screen.opponentKarakter = screen.randomItemManager = Fighter("OpponentFighter", null);
        screen.mt = screen.opponentKarakter.AddComponent<MeshRenderer>().material = new Material();

        GameObject list = new GameObject("OpponentList", typeof(ScrollRect), typeof(DetectorForOpponent));
        DetectorForOpponent detector = list.GetComponent<DetectorForOpponent>();
        detector.kaydirma = list.GetComponent<ScrollRect>();
        for (int i = 0; i < Opponents.Length; i++)
        {
            // A copy is taken on each pass because the lambda would otherwise capture the single
            // loop variable. Every panel would then call SetMt(4), the value the variable has
            // after the loop.
            int id = i;
            // Panels are named "Panel (0)" to "Panel (3)". Each has an Image child and a Text
            // child that holds the opponent's name.
            GameObject panel = ButtonTo("Panel (" + i + ")", () => screen.SetMt(id), list.transform);
            new GameObject("Image", typeof(Image)).transform.SetParent(panel.transform);
            Label("Text", panel.transform).text = Opponents[i];
        }
        ButtonTo("BaslaButton", screen.Basla);
        ButtonTo("LeftButton", detector.GoLeft);
        ButtonTo("RightButton", detector.GoRight);
    }

    // TrainingRoom, the fight, with its end screen; EndlessMode is the fighter alone.
    static void Fight(bool training)
    {
        if (training)
        {
            Add<karakterSec>("karakterSec");
            // Only the training room gets an end screen. EndlessMode has no EndScreen, so the end
            // command reports that there is no fight there.
            GameObject endScreen = new GameObject("EndScreen", typeof(customEndScreen), typeof(AdmobLosePanel));
            ButtonTo("RestartButton", endScreen.GetComponent<customEndScreen>().Restart, endScreen.transform);
            ButtonTo("MainMenuButton", endScreen.GetComponent<customEndScreen>().MainMenu, endScreen.transform);
            // Deactivated after its buttons are parented, so the buttons stay out of
            // GameObject.Find until the end command activates the screen.
            endScreen.SetActive(false);
        }
        Fighter("Fighter", new GameObject("Player").transform);
    }

    static void Tutorial()
    {
        // Panel hides the tutorial panel, and karakterSec receives its GameObject rather than the
        // CanvasGroup.
        Add<karakterSec>("karakterSec").tutorialPanel = Panel("TutorialPanel").gameObject;
        Fighter("Fighter", new GameObject("Player").transform);
    }

    static void Market()
    {
        GameObject fighter = new GameObject("MarketFighter");
        ShopProducts shop = new GameObject("ShopProducts", typeof(ShopProducts)).GetComponent<ShopProducts>();
        // ShopProducts here carries the Products tag and a catalogue whose models hang, hidden,
        // under MarketFighter.
        shop.gameObject.tag = "Products";
        shop.products = Catalogue(fighter.transform);
        // UserMoney is the label SkinBuySystem finds by name to show the balance after a purchase.
        foreach (string text in new[] { "productNameText", "productLevel", "productPrice", "productDamage", "UserMoney" })
            Label(text);

        GameObject buyButton = new GameObject("BuyButton", typeof(Button), typeof(BuySystem));
        Label("BuyLabel", buyButton.transform);
        BuySystem buySystem = buyButton.GetComponent<BuySystem>();
        buySystem.shopProducts = shop;
        buySystem.products = new ShopProducts.Products { objectName = string.Empty };
        buySystem.giyilecekler = new List<GameObject>();
        // Each pop-up is a hidden panel with two labels, named for example successPopUpTitle and
        // successPopUpText.
        foreach (string popUp in new[] { "successPopUp", "failPopUp" })
        {
            CanvasGroup panel = Panel(popUp);
            Label(popUp + "Title", panel.transform);
            Label(popUp + "Text", panel.transform);
        }

        ButtonTo("ReklamIzleMarket", null).tag = "ReklamIzleMarket";
        Panel("OdulEkrani");
        new GameObject("SandikButton");
        ButtonTo("BackButton", shop.BackToMenu);

        // One slot per product, five here, with slot i standing for product i.
        Carousel("ItemCarousel", shop.products.Count, (slot, i) => slot.productIndex = i);

        SkinBuySystem skinBuySystem = Add<SkinBuySystem>("SkinBuyButton");
        skinBuySystem.skinler = Skins.Select((n, i) => new SkinBuySystem.Skins { skinName = n, value = i * 800, skinSprite = new Sprite { name = n } }).ToList();
        Carousel("SkinCarousel", Skins.Length, (slot, i) =>
        {
            slot.productIndex = i;
            slot.isSkin = true;
            slot.skinBuySystem = skinBuySystem;
            slot.buyButton = buySystem;
            // Child 1 is the Tick, which Carousel adds after the Icon. SkinBuySystem raises the
            // Tick's CanvasGroup to alpha 1 on purchase, so the child order must stay as Carousel
            // builds it.
            skinBuySystem.skinler[i].tickImage = slot.transform.GetChild(1).GetComponent<Image>();
        });
    }

    /// <summary>
    /// The catalogue: a product of each area, Santa Hat the free one. Under a market fighter each
    /// product gets its model there, hidden, Foot and Gauntlet a second one for the other side.
    /// </summary>
    static List<ShopProducts.Products> Catalogue(Transform fighter)
    {
        var products = new List<ShopProducts.Products>
        {
            Product("Helmet", 300, 2, ShopProducts.Products.Area.Head),
            Product("Santa Hat", 0, 1, ShopProducts.Products.Area.Head),
            Product("Cape", 400, 3, ShopProducts.Products.Area.Cape),
            Product("Boots", 200, 1, ShopProducts.Products.Area.Foot),
            Product("Gauntlet", 250, 2, ShopProducts.Products.Area.Gauntlet),
        };
        // Without a fighter, the loop runs over an empty list and the products come back with no
        // models. With a fighter, each product gets a model named like "Helmet Model".
        foreach (ShopProducts.Products product in fighter == null ? new List<ShopProducts.Products>() : products)
        {
            product.productModel = Model(product.objectName + " Model", fighter);
            // Foot and Gauntlet gear get a second model, such as "Boots Model 2", for the other
            // side.
            if (product.alan == ShopProducts.Products.Area.Foot || product.alan == ShopProducts.Products.Area.Gauntlet)
                product.productModel2 = Model(product.objectName + " Model 2", fighter);
        }
        return products;
    }

    /// <summary>
    /// Attack power is five per level: Cape, at level 3, gets 15, and Santa Hat, at level 1, gets
    /// 5.
    /// </summary>
    static ShopProducts.Products Product(string name, int value, int level, ShopProducts.Products.Area area) => new ShopProducts.Products
    {
        objectName = name,
        value = value,
        level = level,
        attackPower = level * 5,
        alan = area,
        objectImage = new Sprite { name = name },
        objectTexture = new Texture2D(0, 0) { name = name },
    };

    static GameObject Model(string name, Transform parent)
    {
        GameObject model = new GameObject(name, typeof(MeshRenderer));
        model.transform.SetParent(parent);
        model.SetActive(false);
        return model;
    }

    /// <summary>
    /// The fighter rig that every fighter shares: five bones and a gear-set prefab for each, whose
    /// hidden children are the catalogue's gear and each opponent's gear, named after them.
    /// </summary>
    static GameObject Fighter(string name, Transform parent)
    {
        GameObject fighter = new GameObject(name, typeof(ObjectManagerForGame));
        fighter.transform.SetParent(parent);
        ObjectManagerForGame manager = fighter.GetComponent<ObjectManagerForGame>();
        // The local functions share the fighter being built; Bone parents each new bone to it.
        GameObject Bone(string bone)
        {
            GameObject b = new GameObject(bone);
            b.transform.SetParent(fighter.transform);
            return b;
        }
        // Set builds a gear-set prefab that is not parented to the fighter. It holds the listed
        // gear first and then one model per opponent, such as "Viking Glove", and is handed to
        // Host.Prefab. SetSystem.IsimliRakipAc("Viking") would then show only that opponent's
        // model.
        GameObject Set(string set, string opponentsGear, params string[] gear)
        {
            GameObject prefab = new GameObject(set, typeof(SetSystem));
            foreach (string model in gear.Concat(Opponents.Select(o => o + " " + opponentsGear)))
                Model(model, prefab.transform);
            Host.Prefab(prefab);
            return prefab;
        }
        manager.leftHand = Bone("LeftHand");
        manager.rightHand = Bone("RightHand");
        manager.head = Bone("Head");
        manager.leftFoot = Bone("LeftFoot");
        manager.rightFoot = Bone("RightFoot");
        manager.leftHandSet = Set("LeftHandSet", "Glove", "Gauntlet");
        manager.rightHandSet = Set("RightHandSet", "Glove", "Gauntlet");
        manager.headSet = Set("HeadSet", "Mask", "Helmet", "Santa Hat", "Cape");
        manager.leftFootSet = Set("LeftFootSet", "Boot", "Boots");
        manager.rightFootSet = Set("RightFootSet", "Boot", "Boots");
        return fighter;
    }

    /// <summary>
    /// A carousel: a strip of slots (Image, Canvas, Detector; child 0 the icon, child 1 the tick)
    /// and beside it the Buyut trigger that marks the centre.
    /// </summary>
    static void Carousel(string name, int count, Action<Detector, int> setUp)
    {
        GameObject carousel = new GameObject(name, typeof(RectTransform));
        GameObject strip = new GameObject(name + "Strip", typeof(RectTransform));
        strip.transform.SetParent(carousel.transform);
        // The strip is 200 wide per slot, so five products give a strip of 1000 by 200.
        strip.GetComponent<RectTransform>().sizeDelta = new Vector2(count * 200, 200);
        for (int i = 0; i < count; i++)
        {
            GameObject slot = new GameObject(name + " " + i, typeof(RectTransform), typeof(Image), typeof(Canvas), typeof(Detector));
            slot.transform.SetParent(strip.transform);
            // Icon must be added before Tick, because the skin set-up reads the tick as child 1.
            new GameObject("Icon", typeof(RectTransform), typeof(Image)).transform.SetParent(slot.transform);
            new GameObject("Tick", typeof(RectTransform), typeof(Image), typeof(CanvasGroup)).transform.SetParent(slot.transform);
            Detector detector = slot.GetComponent<Detector>();
            detector.parentObj = strip;
            detector.siradakiler = new List<GameObject>();
            setUp(detector, i);
        }
        // Buyut is a sibling of the strip under the carousel, which is where the center command
        // looks for it, two parents up from a slot.
        new GameObject("Buyut", typeof(Collider2D)).transform.SetParent(carousel.transform);
    }

    static T Add<T>(string name) where T : Component => new GameObject(name, typeof(T)).GetComponent<T>();

    static Text Label(string name, Transform parent = null)
    {
        Text text = Add<Text>(name);
        text.transform.SetParent(parent);
        return text;
    }

    // A hidden panel: a CanvasGroup at alpha 0.
    static CanvasGroup Panel(string name)
    {
        CanvasGroup panel = Add<CanvasGroup>(name);
        panel.alpha = 0;
        panel.interactable = panel.blocksRaycasts = false;
        return panel;
    }

    static GameObject ButtonTo(string name, UnityAction onClick, Transform parent = null)
    {
        Button button = Add<Button>(name);
        button.transform.SetParent(parent);
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button.gameObject;
    }
}
