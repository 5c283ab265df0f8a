/*
 * Tests for the family screen and the fast-cashier popup, each driven end to end from a
 * hand-written save. Every test writes its save into the one prefs file, loads the scene, opens a
 * screen, and steps frames or seconds through Engine. It then checks widgets, prefs and
 * singletons. Countdown, collecting, the shop, upgrades and closing are covered, along with the
 * popup's two buttons and its full-screen mask.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FamilySystemTests
{
    // A save written by hand, the example's scene loaded on it, and a screen opened as the game opens it.
    static T Open<T>(string save, System.Func<T> open, bool fullScreen = false)
    {
        // One fixed temp path, so each call replaces whatever the previous test saved.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "family-tests-PlayerPrefs.txt");
        // The save holds one key=value per line; writing it whole means only those keys exist, and
        // an empty string starts from defaults.
        File.WriteAllText(PlayerPrefs.path, save);
        Scene.Load(fullScreen);
        var screen = open();
        // One frame runs after opening, so the screen's start-up work has happened before the test
        // looks at it.
        Engine.Frame();
        return screen;
    }

    static UI_FamilySystem OpenFamily(string save) => Open(save, Scene.OpenFamily);

    static FastCahier OpenFastCashier(string save, bool fullScreen = false) => Open(save, Scene.OpenFastCashier, fullScreen);

    [Fact]
    public void OpeningShowsTheSavedFamily()
    {
        // Grades 2,1,3,1,1 give a profit of 18, and it is checked both on screen and as the saved
        // FamilyProfit.
        var family = OpenFamily("FamilySystemGrade=2,1,3,1,1\nSex=2\nFamilyTime=0");

        Assert.Equal("18", family.DiamondPerMinText.text);
        Assert.Equal(18, PlayerPrefs.GetInt("FamilyProfit"));
        Assert.Equal("Texture/UI/FamilySystem/MainSprite/Room/1", family.Room.sprite.name);
        Assert.Equal("Texture/UI/FamilySystem/MainSprite/Pool/3", family.Pool.sprite.name);
        Assert.Equal("Texture/UI/FamilySystem/MainSprite/Car/1", family.Car.sprite.name);
        Assert.Equal("Texture/UI/FamilySystem/MainSprite/Green/1", family.Green.sprite.name);
        Assert.NotNull(GameObject.Find("girl/girl2"));
        Assert.Null(GameObject.Find("boy"));
        Assert.True(family.canClick.activeSelf);
        Assert.False(family.canNotClick.activeSelf);
    }

    /// <summary>
    /// SingleOrDefault returns null when no pooled effect is active and throws when two are, so it
    /// also checks that a collect spawns exactly one effect.
    /// </summary>
    static Transform Effect() => VipCarManager.Instance.Spawnpool.instances.SingleOrDefault(e => e.gameObject.activeSelf);

    [Fact]
    public void CountdownShowsTheTimeLeftThenTheCollectButton()
    {
        // Three seconds left, so the collect button stays hidden until enough simulated time
        // passes.
        var family = OpenFamily("FamilyTime=3");
        Assert.True(family.canNotClick.activeSelf);
        Assert.False(family.canClick.activeSelf);

        Engine.Run(1);
        Assert.Equal("00分01秒", family.durationTime.text);
        Assert.False(family.canClick.activeSelf);

        Engine.Run(1);
        Assert.True(family.canClick.activeSelf);
        Assert.False(family.canNotClick.activeSelf);
        // When the countdown ends, the saved time is 0, not a negative value.
        Assert.Equal(0, PlayerPrefs.GetFloat("FamilyTime"));
    }

    [Fact]
    public void CollectPaysAnHourOfProfitAndRestartsTheHour()
    {
        // At grades 6,6,6,6,6, one collect adds 3 diamonds, so 10 becomes 13 in memory and in the
        // saved string.
        var family = OpenFamily("FamilySystemGrade=6,6,6,6,6\nDiamond=10");
        family.ClickAddDiamond();

        Assert.Equal(13, GameData.instance.Diamond);
        Assert.Equal("13", PlayerPrefs.GetString("Diamond"));
        // Collecting restarts the hour at 3600 seconds.
        Assert.Equal(3600, PlayerPrefs.GetFloat("FamilyTime"));
        Assert.True(family.canNotClick.activeSelf);
        Assert.False(family.canClick.activeSelf);
        Assert.Equal(MarketManager.Instance.EffectManager, Effect().parent);
        Assert.Equal("3", Effect().Find("Diamond").GetComponent<TMPro.TextMeshPro>().text);

        // After 2.5 seconds the effect has gone back to the pool, and the restarted countdown has
        // moved below 3600.
        Engine.Run(2.5f);
        Assert.Null(Effect());
        Assert.True(GameData.instance.time < 3600);
    }

    [Fact]
    public void ClosingRightAfterCollectKeepsTheHour()
    {
        var family = OpenFamily("FamilyTime=0");
        family.ClickAddDiamond();
        // Closing straight after a collect must save the full hour, not the 0 that the screen
        // opened with.
        family.CloseFamilySystem();

        Assert.Equal(3600, PlayerPrefs.GetFloat("FamilyTime"));
    }

    [Fact]
    public void DoubleCollectPaysTwiceAfterTheVideo()
    {
        var family = OpenFamily("FamilySystemGrade=6,6,6,6,6\nDiamond=10");
        family.GetTwoTimesProfit();

        // The doubled collect adds 6 instead of 3, so 10 becomes 16.
        Assert.Equal("16", PlayerPrefs.GetString("Diamond"));
        Assert.Equal("6", Effect().Find("Diamond").GetComponent<TMPro.TextMeshPro>().text);
    }

    [Fact]
    public void ShopOffersTheItemsThatGemsCoverBelowTheTopGrade()
    {
        // With 4 gems, the role (cost 1), pool (4) and car (2) can be bought, but the room
        // (20.48K) cannot, and green is at the top grade.
        var family = OpenFamily("FamilySystemGrade=1,5,1,1,6\nGemstone=4");
        family.OpenShop();

        Assert.True(family.shopGameObject.activeSelf);
        // A role grade of 1 shows the man, not the woman.
        Assert.True(family.man.activeSelf);
        Assert.False(family.woman.activeSelf);
        Assert.True(family.RoomImage[4].gameObject.activeSelf);
        Assert.False(family.RoomImage[5].gameObject.activeSelf);
        Assert.Equal(new[] {"1", "20.48K", "4", "2", "已满级"},
            new[] {family.RoleCost, family.RoomCost, family.PoolCost, family.CarCost, family.GreenCost}.Select(t => t.text));
        Assert.Equal(new[] {true, false, true, true, false},
            new[] {family.RoleButton, family.RoomButton, family.PoolButton, family.CarButton, family.GreenButton}.Select(b => b.enabled));
    }

    [Fact]
    public void UpgradePaysSavesAndRefreshesUpToTheTopGrade()
    {
        var family = OpenFamily("FamilySystemGrade=5,1,1,1,1\nGemstone=5000");
        family.OpenShop();
        // Upgrading the room and then the role spends 5000 - 898 = 4102 gems in total.
        family.Update(family.RoomButton.gameObject);
        family.Update(family.RoleButton.gameObject);

        Assert.Equal(898, PlayerPrefs.GetInt("Gemstone"));
        Assert.Equal("898", family.GemstoneText.text);
        // The saved grade string moves to 6,2,1,1,1, which raises the profit from the earlier
        // 18-style sum to 21.
        Assert.Equal("6,2,1,1,1", PlayerPrefs.GetString("FamilySystemGrade"));
        Assert.Equal("21", family.DiamondPerMinText.text);
        Assert.Equal(21, PlayerPrefs.GetInt("FamilyProfit"));
        Assert.Equal("Texture/UI/FamilySystem/MainSprite/Room/2", family.Room.sprite.name);
        Assert.NotNull(GameObject.Find("boy/boy6"));
        Assert.Null(GameObject.Find("boy/boy5"));
        // The role is now at grade 6, so its cost shows the top-grade label and its button is
        // disabled.
        Assert.Equal("已满级", family.RoleCost.text);
        Assert.False(family.RoleButton.enabled);
        Assert.Equal("10", family.RoomCost.text);
        Assert.True(family.RoomButton.enabled);
    }

    [Fact]
    public void CloseShopHidesIt()
    {
        var family = OpenFamily("");
        family.OpenShop();
        family.CloseShop();

        Assert.False(family.shopGameObject.activeSelf);
        Assert.True(AndroidTouch.instance.IsShowFamily);
    }

    [Theory]
    [InlineData("6,6,6,6,6", false)]
    [InlineData("6,6,6,6,1", true)]
    public void CloseGivesBackTheMainMenuWithTheBadgeWhereAnUpgradeIsAffordable(string grades, bool badge)
    {
        // With 3 gems, only the grade-1 green item leaves something affordable, so only that case
        // expects the badge.
        var family = OpenFamily("Gemstone=3\nFamilyTime=100\nProfitPerMin=12345.67\nFamilySystemGrade=" + grades);
        // Two simulated seconds pass, so the saved time ends up just under 100; the 97–99 range
        // allows for frame timing.
        Engine.Run(2);
        family.CloseFamilySystem();
        // The extra frame lets the closed screen be destroyed before Find runs.
        Engine.Frame();

        Assert.Null(GameObject.Find("UI_FamilySystem"));
        Assert.InRange(PlayerPrefs.GetFloat("FamilyTime"), 97, 99);
        Assert.True(UI_MainMenu.Instance.FamilyButton.gameObject.activeSelf);
        // 12345.67 shows as 12.34K, so the banner truncates instead of rounding to 12.35K.
        Assert.Equal("12.34K", UI_ProfitBanner.instance.perMinProfit.text);
        Assert.Equal(-1, UICalledManager.Instance.OpenUIID);
        Assert.True(AndroidTouch.Instance.IsCanControol);
        Assert.Equal(badge, UI_MainMenu.Instance.Tag.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FastCashierPopupSwapsItsBackgroundForTheMaskOnAFullScreenPhone(bool fullScreen)
    {
        var cashier = OpenFastCashier("", fullScreen);

        Assert.Equal("BT_nothanks", cashier.bt_nothanks.name);
        Assert.Equal("BT_watchVideo", cashier.bt_watchVideo.name);
        // On a full-screen phone, the popup's own background image is off and the top mask is
        // shown instead; otherwise the reverse is true.
        Assert.Equal(!fullScreen, cashier.GetComponent<UnityEngine.UI.Image>().enabled);
        Assert.Equal(fullScreen, FullScreenMaskManager.Instance.Top.gameObject.activeSelf);
        Assert.Equal(fullScreen ? 0.419607843f : 0, FullScreenMaskManager.Instance.Bottom.color.a);
    }

    [Fact]
    public void NoThanksClosesThePopup()
    {
        var cashier = OpenFastCashier("", true);
        cashier.NoThanks();
        Engine.Frame();

        Assert.Null(GameObject.Find("FastCahier"));
        Assert.Equal(-1, UICalledManager.Instance.OpenUIID);
        Assert.True(AndroidTouch.Instance.IsCanControol);
        Assert.False(FullScreenMaskManager.Instance.Top.gameObject.activeSelf);
        // Declining leaves the fast-track cashier off in the main menu.
        Assert.False(UI_MainMenu.Instance.FastTrackCashierGo.activeSelf);
    }

    [Fact]
    public void VideoTurnsTheFastTrackCashierOn()
    {
        // The counter starts at 1, so the reward must leave it at 2.
        var cashier = OpenFastCashier("UmengFastCashierNum=1");
        cashier.GetReward();
        Engine.Frame();

        Assert.Null(GameObject.Find("FastCahier"));
        // Watching the video saves the cashier flag as 1, shows it in the menu, and closes the
        // popup.
        Assert.Equal(1, PlayerPrefs.GetInt("FastTrackCashier"));
        Assert.True(UI_MainMenu.Instance.FastTrackCashierGo.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("UmengFastCashierNum"));
        Assert.True(AndroidTouch.Instance.IsCanControol);
    }
}
