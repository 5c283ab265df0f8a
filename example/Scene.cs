// The host's part, as the scene and the game's other screens would play it: the objects that the
// scripts look up, built in code, with their public fields filled as the scene would fill them
// (blank sprites where the scene holds art).
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Canvas is set by Load and is the parent of every screen Open makes, so Load must run before
/// OpenFamily or OpenFastCashier.
/// </summary>
public static class Scene
{
    public static Transform Canvas;
    /// <summary>
    /// Filled by the local Menu function in Load and hidden all together by OpenFamily; Load clears
    /// it so a second load holds only the new buttons.
    /// </summary>
    public static readonly List<GameObject> MenuButtons = new List<GameObject>();

    /// <summary>
    /// The component takes the object's name; an object made inactive keeps its scripts asleep,
    /// since Engine.Frame wakes only objects active in the hierarchy.
    /// </summary>
    static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        var gameObject = new GameObject(name, parent);
        gameObject.SetActive(active);
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Six hidden images named name1 to name6, so index 0 holds item 1, for example RoomItem1.
    /// </summary>
    static Image[] Items(string name, Transform parent) =>
        Enumerable.Range(1, 6).Select(i => Add<Image>(name + i, parent, false)).ToArray();

    /// <summary>
    /// Names such as RoleMan/1 to RoleMan/6 are what Program's Grade cuts at the slash to print a
    /// grade.
    /// </summary>
    static Sprite[] Sprites(string name) => Enumerable.Range(1, 6).Select(i => new Sprite { name = name + "/" + i }).ToArray();

    /// <summary>
    /// The root stays active while its six children, such as boy1 to boy6, start hidden, so no
    /// model shows until one is switched on.
    /// </summary>
    static GameObject Model(string name)
    {
        var model = new GameObject(name);
        for (var i = 1; i < 7; i++) new GameObject(name + i, model.transform).SetActive(false);
        return model;
    }

    // The main scene: managers, camera, effect pool, full-screen mask, profit banner and main menu; then its first frame.
    public static void Load(bool fullScreen)
    {
        // Emptying the engine's lists and resetting time lets Load be called again without keeping
        // the previous scene's objects.
        Engine.Clear();
        MenuButtons.Clear();
        var managers = new GameObject("Managers");
        // Added now but woken only by the frame at the end of Load, when GameData's Awake reads
        // the saved values.
        managers.AddComponent<GameData>();
        managers.AddComponent<FormatChange>();
        managers.AddComponent<UICalledManager>();
        managers.AddComponent<AndroidTouch>();
        managers.AddComponent<SDKManager>();
        managers.AddComponent<Sound>().audioSource = managers.AddComponent<AudioSource>();
        new GameObject("Main Camera").AddComponent<Camera>();
        var market = managers.AddComponent<MarketManager>();
        // 2 when the fullscreen argument was given, else 1.
        market.IsFullScreen = fullScreen ? 2 : 1;
        market.EffectManager = new GameObject("EffectManager").transform;
        market.boy = Model("boy");
        market.girl = Model("girl");
        market.Ani = new GameObject("Ani");
        var pool = new GameObject("PoolManager").AddComponent<SpawnPool>();
        // Four hidden ScattersDiamondShow effects the pool can lend out; each has the Diamond text
        // that Program prints for active ones.
        for (var i = 0; i < 4; i++)
        {
            var effect = new GameObject("ScattersDiamondShow", pool.transform);
            effect.SetActive(false);
            Add<ParticleSystem>("ScattersDiamond", effect.transform);
            Add<TextMeshPro>("Diamond", effect.transform);
            pool.instances.Add(effect.transform);
        }
        managers.AddComponent<VipCarManager>().Spawnpool = pool;

        Canvas = new GameObject("Canvas").transform;
        var mask = managers.AddComponent<FullScreenMaskManager>();
        // Both mask halves start hidden, so the menu line reports the mask off until Show2 runs.
        mask.Top = Add<Image>("MaskTop", Canvas, false);
        mask.Bottom = Add<Image>("MaskBottom", Canvas, false);
        var banner = Add<UI_ProfitBanner>("ProfitBanner", Canvas);
        banner.cashText = Add<Text>("CashText", banner.transform);
        banner.diamondText = Add<Text>("DiamondText", banner.transform);
        banner.perMinProfit = Add<Text>("PerMinProfit", banner.transform);
        var menu = Add<UI_MainMenu>("MainMenu", Canvas);
        // Every main-menu button passes through here so OpenFamily can hide them as one list.
        Button Menu(string name)
        {
            var button = Add<Button>(name, menu.transform);
            MenuButtons.Add(button.gameObject);
            return button;
        }
        menu.Manager = Menu("Manager");
        menu.NewCity = Menu("NewCity");
        menu.Stastistics = Menu("Stastistics");
        menu.Task = Menu("Task");
        menu.Settings = Menu("Settings");
        menu.Event = Menu("Event").gameObject;
        menu.WatchVideo = Menu("WatchVideo");
        menu.AD = Menu("AD").gameObject;
        menu.BuyEpicUpdate = Menu("BuyEpicUpdate");
        menu.FamilyButton = Menu("FamilyButton");
        // The badge sits under the family button and starts hidden.
        menu.Tag = Add<Image>("Tag", menu.FamilyButton.transform, false);
        menu.FastTrackCashierGo = new GameObject("FastTrackCashier", menu.transform);
        menu.FastTrackCashierGo.SetActive(false);
        // In this frame every script on an active object gets Awake before any Update, so the
        // static instances are set when the banner first formats cash.
        Engine.Frame();
    }

    // What the game does to open a screen: its id noted and the city's touch control taken.
    static GameObject Open(string name, int id)
    {
        // Uses instances set in Awake, so Load's frame must have run; 1 marks the family screen
        // and 2 the cashier popup.
        UICalledManager.Instance.OpenUIID = id;
        AndroidTouch.Instance.IsCanControol = false;
        return new GameObject(name, Canvas);
    }

    // The family button: the main menu's buttons make way for the family screen, which starts on the next frame.
    public static UI_FamilySystem OpenFamily()
    {
        // FamilyButton is in the list too, so after this a family tap is refused as hidden.
        foreach (var button in MenuButtons) button.SetActive(false);
        var screen = Open("UI_FamilySystem", 1).transform;
        // Fields are assigned below before the component's Awake and Start, which only come at the
        // next frame.
        var family = screen.gameObject.AddComponent<UI_FamilySystem>();
        foreach (var name in new[] {"Room", "Car", "Pool", "Green"}) Add<Image>(name, screen);
        family.Man = Add<Image>("Man", screen);
        Add<Button>("bt_shop", screen);
        Add<Button>("bt_back", screen);
        Add<Button>("bt_double", screen);
        var top = new GameObject("Top", screen).transform;
        Add<Text>("CashText", top);
        Add<Text>("DiamondText", top);
        Add<Text>("DiamondPerMinText", top);
        family.GemstoneText = Add<Text>("GemstoneText", screen);
        // The countdown text lives under canNotClick; canClick starts hidden.
        family.canNotClick = new GameObject("canNotClick", screen);
        family.durationTime = Add<Text>("DurationTime", family.canNotClick.transform);
        family.canClick = Add<Button>("canClick", screen, false).gameObject;

        // The shop starts hidden, so its buttons fail the tap check until it is shown.
        family.shopGameObject = new GameObject("Shop", screen);
        family.shopGameObject.SetActive(false);
        var shop = family.shopGameObject.transform;
        Add<Button>("bt_close", shop);
        family.man = new GameObject("man", shop);
        family.woman = new GameObject("woman", shop);
        family.manObj = new GameObject("manObj", shop);
        family.womanObj = new GameObject("womanObj", shop);
        foreach (var sexObject in new[] {family.man, family.woman, family.manObj, family.womanObj}) sexObject.SetActive(false);
        family.RoleButton = Add<Button>("Role", shop);
        family.RoomButton = Add<Button>("Room", shop);
        family.PoolButton = Add<Button>("Pool", shop);
        family.CarButton = Add<Button>("Car", shop);
        family.GreenButton = Add<Button>("Green", shop);
        foreach (var button in new[] {family.RoleButton, family.RoomButton, family.PoolButton, family.CarButton, family.GreenButton})
            button.gameObject.AddComponent<Image>();
        // Each cost text is named Cost under its button, the path Shop/Role/Cost that Program
        // reads.
        family.RoleCost = Add<Text>("Cost", family.RoleButton.transform);
        family.RoomCost = Add<Text>("Cost", family.RoomButton.transform);
        family.PoolCost = Add<Text>("Cost", family.PoolButton.transform);
        family.CarCost = Add<Text>("Cost", family.CarButton.transform);
        family.GreenCost = Add<Text>("Cost", family.GreenButton.transform);
        family.RoleImage = Items("RoleMan", shop);
        family.RoleImageWomen = Items("RoleWoman", shop);
        family.RoomImage = Items("RoomItem", shop);
        family.PoolImage = Items("PoolItem", shop);
        family.CarImage = Items("CarItem", shop);
        family.GreenImage = Items("GreenItem", shop);
        family.canUpdate = new Sprite {name = "canUpdate"};
        family.canNotUpdate = new Sprite {name = "canNotUpdate"};
        family.RoleManSprite = Sprites("RoleMan");
        family.RoleWomenSprite = Sprites("RoleWomen");
        return family;
    }

    // The fast-track cashier popup, as the city offers it.
    public static FastCahier OpenFastCashier()
    {
        // The popup's own Image is what Program reports as its background; the FastCahier
        // component goes on last, after its buttons exist.
        var popup = Open("FastCahier", 2);
        popup.AddComponent<Image>();
        var background = new GameObject("BG", popup.transform).transform;
        Add<Button>("BT_nothanks", background);
        Add<Button>("BT_watchVideo", background);
        return popup.AddComponent<FastCahier>();
    }
}
