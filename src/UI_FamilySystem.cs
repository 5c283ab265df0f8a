/*
 * Runs the home screen, where five items (role, room, pool, car, green) each have a grade from 1
 * to 6 kept in GameData.familySystemGrade at indexes 0 to 4. Start loads the sprites, picks the
 * male or female set from GameData.Sex, draws the scene through LoadMain and prices the next
 * grades through UpdateCost. In the shop, ButtonState enables each item whose price the gems
 * cover, and Update(GameObject) spends the gems, raises the grade, saves and redraws. Diamonds per
 * minute are the sum of Profit over the grades. A claim button pays a twelfth of that and then
 * stays locked until a saved 3600-second countdown runs out.
 */
using System.Numerics;
using ExtendedNumerics;
using DG.Tweening;
using PathologicalGames;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

//家园系统

public class UI_FamilySystem : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened screen.
    /// </summary>
    public static UI_FamilySystem instance;

    //主界面图片
    public Image Room;

    public Image Car;
    public Image Pool;

    /// <summary>
    /// Start does not look up Man the way it looks up the four images above, so it relies on the
    /// inspector reference; LoadMain calls SetNativeSize on it.
    /// </summary>
    public Image Man;

    public Image Green;

    //家园系统商店按钮
    public Button bt_Shop;

    //返回按钮
    public Button bt_Back;

    //商店画面
    public GameObject shopGameObject;

    //商品选项
    public Sprite[] RoleSprite = new Sprite[6];

    public Sprite[] RoomSprite = new Sprite[6];
    public Sprite[] PoolSprite = new Sprite[6];
    public Sprite[] CarSprite = new Sprite[6];
    public Sprite[] GreenSprite = new Sprite[6];

    //商品阴影
    public Sprite[] WomenShadowSprite = new Sprite[6];

    public Sprite[] ManShadowSprite = new Sprite[6];
    /// <summary>
    /// Start replaces this with the male or the female shadow array, depending on Sex.
    /// </summary>
    public Sprite[] RoleShadow = new Sprite[6];
    public Sprite[] RoomShadowSprite = new Sprite[6];
    public Sprite[] PoolShadowSprite = new Sprite[6];
    public Sprite[] CarShadowSprite = new Sprite[6];
    public Sprite[] GreemShadowSprite = new Sprite[6];
    public Image[] ShadowRole = new Image[6];
    public Image[] ShadowRoom = new Image[6];
    public Image[] ShadowPool = new Image[6];
    public Image[] ShadowCar = new Image[6];
    public Image[] ShadowGreen = new Image[6];

    //商店选项
    public Image[] RoleImage;

    public Image[] RoleImageWomen;
    public Image[] RoomImage;
    public Image[] PoolImage;
    public Image[] CarImage;
    public Image[] GreenImage;

    //商店价格
    public Text RoleCost;

    public Text RoomCost;
    public Text PoolCost;
    public Text CarCost;
    public Text GreenCost;

    //价格属性正整数
    public BigInteger roleCost;

    public BigInteger roomCost;
    public BigInteger poolCost;
    public BigInteger carCost;
    public BigInteger greenCost;

    //商店按钮状态图片
    public Sprite canUpdate;

    public Sprite canNotUpdate;

    //主界面对应图片
    public Sprite[] RoleMainSprite = new Sprite[6];

    public Sprite[] RoomMainSprite = new Sprite[6];
    public Sprite[] CarMainSprite = new Sprite[6];
    public Sprite[] PoolMainSprite = new Sprite[6];
    public Sprite[] GreenMainSprite = new Sprite[6];
    /// <summary>
    /// These two sets are not loaded from Resources; Start copies one of them into RoleMainSprite
    /// according to Sex.
    /// </summary>
    public Sprite[] RoleManSprite = new Sprite[6];
    public Sprite[] RoleWomenSprite = new Sprite[6];

    //上线价格
    public int[] Rolecost = {1, 2, 65, 730, 4097};

    public int[] Carcost = {2, 4, 130, 1460, 8194};
    public int[] Greencost = { 3, 6, 195, 2190, 12291 };
    public int[] Poolcost = { 4, 8, 260, 2920, 16388 };
    public int[] Roomcost = { 5, 10, 325, 3650, 20485 };

    //男女对象
    public GameObject man;

    public GameObject woman;
    public GameObject manObj;
    public GameObject womanObj;

    //显示的文本
    private string showText;

    //钱的显示
    public Text CashText;

    public Text DiamondText;
    public Text DiamondPerMinText;

    //get Transform
    private Transform scattersMoney;

    /// <summary>
    /// Holds the effect spawned most recently; StopEff despawns whichever transform this holds when
    /// it runs.
    /// </summary>
    public Transform ScattersMoney
    {
        get { return scattersMoney; }
        set { scattersMoney = value; }
    }

    //倒计时文本
    public Text durationTime;

    /// <summary>
    /// The countdown label that TimeCountDown1 rewrites once a second.
    /// </summary>
    public Text DurationTime
    {
        get { return durationTime; }
        set { durationTime = value; }
    }

    //男女主的动画
    public GameObject[] ManAnimation = new GameObject[6];

    public GameObject[] WomanAnimation = new GameObject[6];
    /// <summary>
    /// Start fills this with the man or the woman animations, one per grade.
    /// </summary>
    public GameObject[] Animation = new GameObject[6];

    //按钮
    public Button RoleButton;

    public Button RoomButton;
    public Button PoolButton;
    public Button CarButton;
    public Button GreenButton;


    /// <summary>
    /// Set by ProfitText, and used as the base for both diamond claims; the claims read whatever
    /// value ProfitText left here last.
    /// </summary>
    public int profitPerMin;

    /// <summary>
    /// A local copy of the countdown seconds. CloseFamilySystem writes it back to GameData, so it
    /// must track GameData.instance.time.
    /// </summary>
    public float time;
    /// <summary>
    /// Only one of these two is shown at a time: canClick once the countdown reaches zero,
    /// canNotClick while it runs.
    /// </summary>
    public GameObject canNotClick;
    public GameObject canClick;


    public Text GemstoneText;

    public Image image1;
    public Image image2;
    public Image image3;
    public Image image4;
    public Text text1;
    public Text text2;
    public Text text3;
    public Text text4;
    public Text text5;
    public GameObject RoleAnimation;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        //初始化秒数值
        time = GameData.instance.time;
        
        //主界面图片
        Room = transform.Find("Room").GetComponent<Image>();
        Car = transform.Find("Car").GetComponent<Image>();
        Pool = transform.Find("Pool").GetComponent<Image>();
        Green = transform.Find("Green").GetComponent<Image>();
        //button
        bt_Shop = transform.Find("bt_shop").GetComponent<Button>();
        bt_Back = transform.Find("bt_back").GetComponent<Button>();
        //钱的显示
        CashText = transform.Find("Top/CashText").GetComponent<Text>();
        DiamondText = transform.Find("Top/DiamondText").GetComponent<Text>();
        DiamondPerMinText = transform.Find("Top/DiamondPerMinText").GetComponent<Text>();
        CashText.text = UI_ProfitBanner.instance.cashText.text;
        DiamondText.text = UI_ProfitBanner.instance.diamondText.text;
        GemstoneText.text = GameData.instance.gemstone.ToString();
        //每分钟收入
        DiamondPerMinText.text = ProfitText().ToString();
        //加载资源
        for (var i = 1; i < 7; i++)
        {
            // The resource files are named 1 to 6 while the arrays run from 0 to 5, hence i - 1.
            RoomSprite[i - 1] = Resources.Load<Sprite>(
                "Texture/UI/FamilySystem/ItemSprite/Room/" + i);
            PoolSprite[i - 1] = Resources.Load<Sprite>(
                "Texture/UI/FamilySystem/ItemSprite/Pool/" + i);
            CarSprite[i - 1] = Resources.Load<Sprite>(
                "Texture/UI/FamilySystem/ItemSprite/Car/" + i);
            GreenSprite[i - 1] = Resources.Load<Sprite>(
                "Texture/UI/FamilySystem/ItemSprite/Green/" + i);
            ManShadowSprite[i - 1] = Resources.Load<Sprite>(
                "Texture/UI/FamilySystem/ItemSprite/Role/ShadowMan/" + i);
            WomenShadowSprite[i - 1] = Resources.Load<Sprite>(
                "Texture/UI/FamilySystem/ItemSprite/Role/ShadowWoman/" + i);
            RoomMainSprite[i - 1] = Resources.Load<Sprite>(
                "Texture/UI/FamilySystem/MainSprite/Room/" + i);

            CarMainSprite[i - 1] = Resources.Load<Sprite>(
                "Texture/UI/FamilySystem/MainSprite/Car/" + i);
            PoolMainSprite[i - 1] = Resources.Load<Sprite>(
                "Texture/UI/FamilySystem/MainSprite/Pool/" + i);
            GreenMainSprite[i - 1] = Resources.Load<Sprite>(
                "Texture/UI/FamilySystem/MainSprite/Green/" + i);
            // Sex 1 picks the male sets and any other value picks the female ones.
            if (GameData.instance.Sex == 1)
            {
                Animation[i - 1] = ManAnimation[i - 1];
                RoleMainSprite[i - 1] = RoleManSprite[i - 1];
                RoleShadow = ManShadowSprite;
            }
            else
            {
                Animation[i - 1] = WomanAnimation[i - 1];
                RoleMainSprite[i - 1] = RoleWomenSprite[i - 1];
                RoleShadow = WomenShadowSprite;
            }
        }

        // LoadMain reads the main sprites at grade - 1, so it has to run after the loading loop.
        LoadMain();
        UpdateCost();
        //保存每分钟收益
        GameData.instance.WriteFamilyProfit();
        if (MarketManager.Instance.IsFullScreen == 2)
        {
            FixPos();
        }

        // A saved time of zero or less means the claim is ready, so no countdown starts; otherwise
        // the coroutine starts showing the time that remains.
        if (GameData.instance.time <= 0f)
        {
            StopCoroutine("TimeCountDown1");
            canNotClick.gameObject.SetActive(false);
            canClick.gameObject.SetActive(true);
        }
        else if (GameData.instance.time > 0f)
        {
            StartCoroutine("TimeCountDown1");
        }
    }

    /// <summary>
    /// Moves the shop button to world y 0 and puts the back button 50 units above it; Start uses
    /// this only in full-screen mode 2.
    /// </summary>
    public void FixPos()
    {
        var shopTransform = bt_Shop.transform;
        var shopPosition = shopTransform.position;
        shopPosition.y = 0;
        shopTransform.position = shopPosition;
        var backTransform = bt_Back.transform;
        var backPosition = backTransform.position;
        backPosition.y = shopPosition.y + 50;
        backTransform.position = backPosition;
    }

    public string iEnumerator = "TimeCountDown1";

    //倒计时
    public System.Collections.IEnumerator TimeCountDown1()
    {
        // The loop does not count the time down itself. Each second it reads
        // GameData.instance.time again and formats it; for example 125 seconds gives 2 minutes and
        // 125 - 120 = 5 seconds, shown as "02分05秒".
        while (GameData.instance.time > 0)
        {
            yield return new WaitForSeconds(1);
            time = GameData.instance.time;
            var minutes = (int) (time / 60);
            var seconds = (int) (time - minutes * 60);
            DurationTime.text =
                minutes.ToString("D2") + "分" +
                seconds.ToString("D2") + "秒";
            // At one second or less, the time is set to zero and saved and the claim button is
            // shown. GameData.instance.time is now 0, so the while test ends the loop.
            if (time <= 1)
            {
                StopCoroutine("TimeCountDown1");
                time = 0;
                GameData.instance.time = time;
                GameData.instance.WriteFamilyTime();
                canNotClick.gameObject.SetActive(false);
                canClick.gameObject.SetActive(true);
                Debug.Log("当前时间++++++++++++++：" + time);
            }
        }
    }

    private void Update()
    {
    }

    //刷新界面用
    private void FixedUpdate()
    {
        // Copies the banner's cash and diamond texts on every physics step, so this screen follows
        // changes made elsewhere.
        CashText.text = UI_ProfitBanner.instance.cashText.text;
        DiamondText.text = UI_ProfitBanner.instance.diamondText.text;
    }

    //生成男女主角色
    public void JudgeMentSex()
    {
        // Only activates the matching pair; the pair for the other sex is left as it is.
        if (GameData.instance.Sex == 1)
        {
            man.SetActive(true);
            manObj.SetActive(true);
        }
        else
        {
            woman.SetActive(true);
            womanObj.SetActive(true);
        }
    }

    //get money effect
    public void GetMoneyEffect2()
    {
        // The effect comes from the PoolManager spawn pool. It is placed at the screen centre and
        // sent to StopEff2 after two seconds, which releases it.
        ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");
        ScattersMoney.parent = MarketManager.Instance.EffectManager;
        ScattersMoney.position =
            Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersMoney.eulerAngles = new Vector3(135, -45, 0);
    
        ScattersMoney.transform.Find("ScattersDiamond").GetComponent<ParticleSystem>().Play();
        ScattersMoney.transform.Find("Diamond").GetComponent<TextMeshPro>().text = showText;
        Invoke("StopEff2", 2);
    }

    /// <summary>
    /// Only sends request 6 to BirdSDK; the payout happens in GetTwoTimesProfit1.
    /// </summary>
    public void GetTwoTimesProfit()
    {
        SDKManager.Instance.BirdSDK(6);
    }

    //看完视频领取双倍钻石
    public void GetTwoTimesProfit1()
    {
        // The integer division happens before the doubling: with profitPerMin 40, 40 / 12 = 3, so
        // 6 diamonds are added.
        var diamond = profitPerMin / 12 * 2;
        GameData.instance.AddDiamond(diamond);
        showText = diamond.ToString();
        GetMoneyEffect2();
    }

    //特效回收
    private void StopEff()
    {
        // Gives the spawned effect back to the pool; both GetMoneyEffect and GetMoneyEffect2
        // schedule this two seconds after spawning.
        VipCarManager.Instance.Spawnpool.Despawn(ScattersMoney);
    }

    private void StopEff2()
    {
        StopEff();
    }

    #region 高级商店函数

    //打开高级商店
    public void OpenShop()
    {
        // Reveals the owned items first, then sets the prices, and then compares those prices with
        // the gems to decide which buttons to enable.
        Sound.Instance.PlayAudioByName("10");
        shopGameObject.SetActive(true);
        JudgeMentSex();
        LoadShopItem();
        UpdateCost();

        ButtonState();
    }

    //商店加载商品数据信息
    public void LoadItemData()
    {
    }

    //更新商店
    public void Update(GameObject obj)
    {
        // ButtonState calls UpdateCost, so the prices are worked out from the current grades
        // before any gems are deducted, and the item is charged the price for the grade it is
        // leaving.
        ButtonState();
        //根据不同的按钮有不同的状态

        switch (obj.name)
        {
            case "Role":
                GameData.instance.gemstone -= (int) roleCost;
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[0] = GameData.instance.familySystemGrade[0] + 1;
                // Grade 6 is the cap, so the button is greyed out and the label shows that the
                // item is maxed.
                if (GameData.instance.familySystemGrade[0] == 6)
                {
                    RoleButton.GetComponent<Image>().sprite = canNotUpdate;
                    RoleCost.text = "已满级";
                }


                break;
            case "Room":
                GameData.instance.gemstone -= (int) roomCost;
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[1] = GameData.instance.familySystemGrade[1] + 1;
                if (GameData.instance.familySystemGrade[1] == 6)
                {
                    RoomButton.GetComponent<Image>().sprite = canNotUpdate;
                    RoomCost.text = "已满级";
                }

                break;
            case "Pool":
                GameData.instance.gemstone -= (int) poolCost;
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[2] = GameData.instance.familySystemGrade[2] + 1;
                if (GameData.instance.familySystemGrade[2] == 6)
                {
                    PoolButton.GetComponent<Image>().sprite = canNotUpdate;
                    PoolCost.text = "已满级";
                }

                break;
            case "Car":
                GameData.instance.gemstone -= (int) carCost;
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[3] = GameData.instance.familySystemGrade[3] + 1;
                if (GameData.instance.familySystemGrade[3] == 6)
                {
                    CarButton.GetComponent<Image>().sprite = canNotUpdate;
                    CarCost.text = "已满级";
                }

                break;
            case "Green":
                GameData.instance.gemstone -= (int) greenCost;
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[4] = GameData.instance.familySystemGrade[4] + 1;
                if (GameData.instance.familySystemGrade[4] == 6)
                {
                    GreenButton.GetComponent<Image>().sprite = canNotUpdate;
                    GreenCost.text = "已满级";
                }

                break;
        }

        // The grades and gems are saved before the screen is redrawn. Calling ButtonState again
        // prices the new grades and disables whatever the remaining gems no longer cover.
        GameData.instance.WriteFamilySystemGrade();
        DiamondPerMinText.text = ProfitText().ToString();
        GameData.instance.WriteGemstone();
        GemstoneText.text = GameData.instance.gemstone + "";
        ButtonState();
        LoadMain();
        LoadShopItem();
        // 存储升级信息
        GameData.instance.WriteFamilyProfit();
    }

    //按钮状态
    public void ButtonState()
    {
        // Every button is first switched off and given the grey sprite. It is switched back on
        // only if its price is within the gems and its grade is below 6.
        UpdateCost();
        RoleButton.enabled = false;
        RoleButton.GetComponent<Image>().sprite = canNotUpdate;
        RoomButton.enabled = false;
        RoomButton.GetComponent<Image>().sprite = canNotUpdate;
        PoolButton.enabled = false;
        PoolButton.GetComponent<Image>().sprite = canNotUpdate;
        CarButton.enabled = false;
        CarButton.GetComponent<Image>().sprite = canNotUpdate;
        GreenButton.enabled = false;
        GreenButton.GetComponent<Image>().sprite = canNotUpdate;
        if (roleCost <= GameData.instance.gemstone && GameData.instance.familySystemGrade[0] < 6)
        {
            RoleButton.enabled = true;
            RoleButton.GetComponent<Image>().sprite = canUpdate;
        }

        if (roomCost <= GameData.instance.gemstone && GameData.instance.familySystemGrade[1] < 6)
        {
            RoomButton.enabled = true;
            RoomButton.GetComponent<Image>().sprite = canUpdate;
        }

        if (poolCost <= GameData.instance.gemstone && GameData.instance.familySystemGrade[2] < 6)
        {
            PoolButton.enabled = true;
            PoolButton.GetComponent<Image>().sprite = canUpdate;
        }

        if (carCost <= GameData.instance.gemstone && GameData.instance.familySystemGrade[3] < 6)
        {
            CarButton.enabled = true;
            CarButton.GetComponent<Image>().sprite = canUpdate;
        }

        if (greenCost <= GameData.instance.gemstone && GameData.instance.familySystemGrade[4] < 6)
        {
            GreenButton.enabled = true;
            GreenButton.GetComponent<Image>().sprite = canUpdate;
        }
    }

    //Profit
    public int Profit(int grade)
    {
        // Grades 1 to 6 pay grade + 2 diamonds per minute (3 to 8), and any other value pays 0.
        switch (grade)
        {
            case 1:
                return 3;
            case 2:
                return 4;
            case 3:
                return 5;
            case 4:
                return 6;
            case 5:
                return 7;
            case 6:
                return 8;
            default:
                return 0;
        }
    }

    public int ProfitText()
    {
        // The field is reassigned just below, so the value returned is only the five-term sum. For
        // grades 3, 2, 1, 1, 1 that is 5 + 4 + 3 + 3 + 3 = 18.
        for (var i = 0; i < GameData.instance.familySystemGrade.Length; i++)
        {
            profitPerMin += Profit(GameData.instance.familySystemGrade[i]);
        }

        //狗奢算法
        profitPerMin = Profit(GameData.instance.familySystemGrade[0]) +
                       Profit(GameData.instance.familySystemGrade[1]) +
                       Profit(GameData.instance.familySystemGrade[2]) +
                       Profit(GameData.instance.familySystemGrade[3]) +
                       Profit(GameData.instance.familySystemGrade[4]);
        return profitPerMin;
    }

    //价格
    public BigInteger Cost(int grade)
    {
        // Grades 1 to 5 map to familySystemShopCost[0] to [4], grade 6 goes back to [0], and any
        // other grade costs 0.
        switch (grade)
        {
            case 1:
                return GameData.instance.familySystemShopCost[0];
            case 2:
                return GameData.instance.familySystemShopCost[1];
            case 3:
                return GameData.instance.familySystemShopCost[2];
            case 4:
                return GameData.instance.familySystemShopCost[3];
            case 5:
                return GameData.instance.familySystemShopCost[4];
            case 6:
                return GameData.instance.familySystemShopCost[0];
            default:
                return 0;
        }
    }

    public void UpdateCost()
    {
        // Each item is priced at its next grade and its label is written. A maxed item gets
        // int.MaxValue, which CostText shows as maxed.
        roleCost = NextCost(Rolecost, 0);
        RoleCost.text = CostText(roleCost);
        roomCost = NextCost(Roomcost, 1);
        RoomCost.text = CostText(roomCost);
        poolCost = NextCost(Poolcost, 2);
        PoolCost.text = CostText(poolCost);
        carCost = NextCost(Carcost, 3);
        CarCost.text = CostText(carCost);
        greenCost = NextCost(Greencost, 4);
        GreenCost.text = CostText(greenCost);
    }

    //下一级价格：每个价格数组五项，按等级 - 1 取；6级满级没有下一级，价格视为买不起
    private int NextCost(int[] cost, int item)
    {
        // Grades are expected to run from 1 to 6. For example, a room at grade 3 costs Roomcost[2]
        // = 325, while grade 0 would index -1 and throw.
        var grade = GameData.instance.familySystemGrade[item];
        return grade < 6 ? cost[grade - 1] : int.MaxValue;
    }

    //价格文本，满级显示已满级
    private string CostText(BigInteger cost)
    {
        // int.MaxValue is the marker that NextCost uses for a maxed item; any other price is
        // formatted through FormatChange.
        return cost == int.MaxValue ? "已满级" : FormatChange.instance.NumberFormatChange(cost.ToString());
    }


    //关闭高级商店
    public void CloseShop()
    {
        // Only hides the shop panel; the home screen itself stays open.
        AndroidTouch.Instance.IsShowFamily = true;
        shopGameObject.SetActive(false);
    }

    //加载主界面
    public void LoadMain()
    {
        // Sex 1 shows the boy and Sex 2 the girl; any other value changes neither. The child named
        // after the role grade is switched on and the lower ones are switched off. At grade 3,
        // "boy3" shows while "boy1" and "boy2" are hidden.
        switch (GameData.instance.Sex)
        {
            case 1:
                MarketManager.Instance.boy.gameObject.SetActive(true);
                MarketManager.Instance.girl.gameObject.SetActive(false);
                MarketManager.Instance.boy
                    .transform.Find("boy" + GameData.instance.familySystemGrade[0])
                    .gameObject.SetActive(true);
                if (GameData.instance.familySystemGrade[0] > 1)
                {
                    for (var i = 1; i < GameData.instance.familySystemGrade[0]; i++)
                    {
                        MarketManager.Instance.boy.transform.Find("boy" + i)
                            .gameObject.SetActive(false);
                    }
                }

                break;
            case 2:
                MarketManager.Instance.boy.gameObject.SetActive(false);
                MarketManager.Instance.girl.gameObject.SetActive(true);
                MarketManager.Instance.girl
                    .transform.Find("girl" + GameData.instance.familySystemGrade[0])
                    .gameObject.SetActive(true);

                if (GameData.instance.familySystemGrade[0] > 1)
                {
                    for (var i = 1; i < GameData.instance.familySystemGrade[0]; i++)
                    {
                        MarketManager.Instance.girl.transform.Find("girl" + i)
                            .gameObject.SetActive(false);
                    }
                }
                break;
        }

        // The sprites are read at grade - 1, so grade 1 shows the first picture; SetNativeSize
        // then resizes each image to fit its new sprite.
        Room.sprite = RoomMainSprite[GameData.instance.familySystemGrade[1] - 1];
        Pool.sprite = PoolMainSprite[GameData.instance.familySystemGrade[2] - 1];
        Car.sprite = CarMainSprite[GameData.instance.familySystemGrade[3] - 1];
        Green.sprite = GreenMainSprite[GameData.instance.familySystemGrade[4] - 1];
        Man.SetNativeSize();
        Room.SetNativeSize();
        Pool.SetNativeSize();
        Car.SetNativeSize();
        Green.SetNativeSize();
    }

    //商店加载商品
    public void LoadShopItem()
    {
        // Activates the first entries up to the grade for each item; grade 4 shows indexes 0 to 3.
        // Nothing is switched off here.
        for (var i = 0; i < GameData.instance.familySystemGrade[0]; i++)
        {
            if (GameData.instance.Sex == 1)
            {
                RoleImage[i].gameObject.SetActive(true);
            }
            else
            {
                RoleImageWomen[i].gameObject.SetActive(true);
            }
        }

        for (var i = 0; i < GameData.instance.familySystemGrade[1]; i++)
        {
            RoomImage[i].gameObject.SetActive(true);
        }

        for (var i = 0; i < GameData.instance.familySystemGrade[2]; i++)
        {
            PoolImage[i].gameObject.SetActive(true);
        }

        for (var i = 0; i < GameData.instance.familySystemGrade[3]; i++)
        {
            CarImage[i].gameObject.SetActive(true);
        }

        for (var i = 0; i < GameData.instance.familySystemGrade[4]; i++)
        {
            GreenImage[i].gameObject.SetActive(true);
        }
    }

    #endregion

    #region 基础函数区

    //点击退出按钮，关闭倒计时协程
    public void CloseFamilySystem()
    {
        // The local countdown copy is saved before the screen goes away, so the countdown can
        // carry on from this value.
        GameData.instance.time = time;
        GameData.instance.WriteFamilyTime();
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        Sound.Instance.PlayAudioByName("2");
        // Destroy takes effect after the current frame's update, so the statements below still run
        // on this object.
        Destroy(gameObject);
        UI_MainMenu.Instance.FamilyTag();
        MarketManager.Instance.Ani.gameObject.SetActive(false);
        UI_ProfitBanner.instance.gameObject.SetActive(true);
        
        // The per-minute profit is cut to its whole part through BigDecimal before it is formatted
        // for the banner.
        UI_ProfitBanner.instance.perMinProfit.text = FormatChange.instance.NumberFormatChange(BigDecimal.Parse(GameData.instance.ProfitPerMin().ToString()).GetWholePart().ToString());
        UI_ProfitBanner.instance.cashText.text = FormatChange.instance.NumberFormatChange(GameData.instance.Cash.ToString());
        UI_ProfitBanner.instance.diamondText.text =
            FormatChange.instance.NumberFormatChange(GameData.instance.Diamond.ToString());

        UI_MainMenu.Instance.Manager.gameObject.SetActive(true);
        UI_MainMenu.Instance.NewCity.gameObject.SetActive(true);
        UI_MainMenu.Instance.Stastistics.gameObject.SetActive(true);
        UI_MainMenu.Instance.Task.gameObject.SetActive(true);
        UI_MainMenu.Instance.Settings.gameObject.SetActive(true);
        UI_MainMenu.Instance.Event.SetActive(true);
        UI_MainMenu.Instance.WatchVideo.gameObject.SetActive(true);
        UI_MainMenu.Instance.AD.SetActive(true);
        UI_MainMenu.Instance.BuyEpicUpdate.gameObject.SetActive(true);
        UI_MainMenu.Instance.FamilyButton.gameObject.SetActive(true);
        // The main-menu badge appears if the gems cover any one of the next-grade costs; a maxed
        // item has none.
        if (GameData.instance.gemstone >= NextCost(Rolecost, 0)
            || GameData.instance.gemstone >= NextCost(Roomcost, 1)
            || GameData.instance.gemstone >= NextCost(Poolcost, 2)
            || GameData.instance.gemstone >= NextCost(Carcost, 3)
            || GameData.instance.gemstone >= NextCost(Greencost, 4))
        {
            Debug.Log("进入家园系统价格判断");
            UI_MainMenu.Instance.Tag.gameObject.SetActive(true);
        }
        AndroidTouch.instance.IsShowFamily = true;
    }

    //get money effect
    public void GetMoneyEffect()
    {
        // Works like GetMoneyEffect2, but calls StopEff directly after two seconds.
        ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");
        ScattersMoney.parent = MarketManager.Instance.EffectManager;
        ScattersMoney.position =
            Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersMoney.eulerAngles = new Vector3(135, -45, 0);
        ScattersMoney.transform.Find("ScattersDiamond").GetComponent<ParticleSystem>().Play();
        ScattersMoney.transform.Find("Diamond").GetComponent<TextMeshPro>().text = showText;
        Invoke("StopEff", 2);
    }

    //点击加钻石按钮
    public void ClickAddDiamond()
    {
        Sound.Instance.PlayAudioByName("10");
        // Pays a twelfth of the per-minute profit with integer division, so 18 per minute gives 1
        // diamond and anything below 12 gives 0.
        GameData.instance.AddDiamond(profitPerMin / 12);
        canClick.gameObject.SetActive(false);
        canNotClick.gameObject.SetActive(true);
        // Starts a new countdown of 3600 seconds (one hour), saves it, and locks the button again;
        // the local copy takes it too, as closing the screen saves that copy.
        UI_MainMenu.Instance.familyTime = 3600f;
        time = GameData.instance.time = UI_MainMenu.Instance.familyTime;
        GameData.instance.WriteFamilyTime();
        UI_MainMenu.Instance.clickCount = 1;
        StartCoroutine("TimeCountDown1");
        // The label text is set before GetMoneyEffect, which copies it into the spawned effect.
        showText = (profitPerMin / 12).ToString();
        GetMoneyEffect();
    }

    #endregion
}
