// The start: the main scene with the frame loop running; typed lines become taps, and what the screen
// then shows is printed. A tap on a button that is off or not shown does nothing, as on the phone.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scene.Load(args.Contains("fullscreen"));
Console.WriteLine("commands: family, shop, buy Role|Room|Pool|Car|Green, closeshop, collect, double, back, cashier, nothanks, video, wait N, quit");
Show();
// Reads until input ends, when ReadLine gives null, or until quit; a blank line has no first word
// and falls to the default branch.
for (string line; (line = Console.ReadLine()?.Trim()) != null && line != "quit";)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Looked up afresh for each line, since GameObject.Find returns only active objects and so
    // gives null while that screen is not open.
    var family = GameObject.Find("Canvas/UI_FamilySystem")?.GetComponent<UI_FamilySystem>();
    var cashier = GameObject.Find("Canvas/FastCahier")?.GetComponent<FastCahier>();
    var screen = family?.transform;
    switch (words.FirstOrDefault())
    {
        case "family": Tap(UI_MainMenu.Instance.FamilyButton, () => Scene.OpenFamily()); break;
        case "shop": Tap(screen?.Find("bt_shop"), () => family.OpenShop()); break;
        // The second word must match a shop button's name exactly, as Scene builds them; the
        // tapped button's own object is passed to the family screen's Update.
        case "buy" when words.Length > 1: Tap(screen?.Find("Shop/" + words[1]), () => family.Update(screen.Find("Shop/" + words[1]).gameObject)); break;
        case "closeshop": Tap(screen?.Find("Shop/bt_close"), () => family.CloseShop()); break;
        case "collect": Tap(screen?.Find("canClick"), () => family.ClickAddDiamond()); break;
        case "double": Tap(screen?.Find("bt_double"), () => family.GetTwoTimesProfit()); break;
        case "back": Tap(screen?.Find("bt_back"), () => family.CloseFamilySystem()); break;
        // Opens the popup only while none is shown; with one already open the guard fails and the
        // line falls to unknown command.
        case "cashier" when cashier == null: Scene.OpenFastCashier(); break;
        case "nothanks": Tap(cashier?.transform.Find("BG/BT_nothanks"), () => cashier.NoThanks()); break;
        case "video": Tap(cashier?.transform.Find("BG/BT_watchVideo"), () => cashier.GetReward()); break;
        // At 0.125 s a frame, wait 1 runs eight frames here and the frame after the switch makes
        // nine; an unparsable number falls to unknown command.
        case "wait" when words.Length > 1 && float.TryParse(words[1], out var seconds): Engine.Run(seconds); break;
        default: Console.WriteLine("unknown command"); break;
    }
    // One frame after each command lets newly made scripts wake and update before the screen is
    // printed.
    Engine.Frame();
    Show();
}

static void Tap(Component button, Action onClick)
{
    // A tap counts only when the object's Button is enabled and the object and every parent are
    // active.
    if (button != null && button.GetComponent<Button>().enabled && button.gameObject.activeInHierarchy) onClick();
    else Console.WriteLine("(that button is off or not shown)");
}

// Keeps the part after the last slash, so a sprite named RoleMan/3 gives 3; no sprite gives null,
// printed as nothing.
static string Grade(Image image) => image.sprite?.name.Split('/').Last();
static string OnOff(bool on) => on ? "on" : "off";

static void Show()
{
    var data = GameData.instance;
    var family = GameObject.Find("Canvas/UI_FamilySystem")?.GetComponent<UI_FamilySystem>();
    if (family != null)
    {
        var screen = family.transform;
        Console.WriteLine($"family screen: cash {family.CashText.text}, diamonds {family.DiamondText.text}, gems {family.GemstoneText.text}, diamonds/min {family.DiamondPerMinText.text}");
        Console.WriteLine(family.canClick.activeSelf ? "  collect button shown" : $"  next collect in {family.durationTime.text}");
        // Tries boy1 to boy6, then girl1 to girl6, and names the first active one; it stays empty
        // while all are hidden.
        var model = new[] {"boy", "girl"}.SelectMany(s => Enumerable.Range(1, 6).Select(i => s + i)).FirstOrDefault(n => GameObject.Find(n) != null);
        Console.WriteLine($"  main view: Room {Grade(family.Room)}, Pool {Grade(family.Pool)}, Car {Grade(family.Car)}, Green {Grade(family.Green)}, model {model}");
        // Grades are read by position in the name list, so Role is index 0 and Green index 4,
        // beside each cost text and whether its button is enabled.
        if (family.shopGameObject.activeSelf)
            Console.WriteLine("  shop: " + string.Join(", ", new[] {"Role", "Room", "Pool", "Car", "Green"}.Select((name, i) =>
                $"{name} grade {data.familySystemGrade[i]} {screen.Find("Shop/" + name + "/Cost").GetComponent<Text>().text} [{OnOff(screen.Find("Shop/" + name).GetComponent<Button>().enabled)}]")));
    }
    else
    {
        var banner = UI_ProfitBanner.instance;
        Console.WriteLine($"main menu: cash {banner.cashText.text}, diamonds {banner.diamondText.text}, profit/min {banner.perMinProfit.text}, gems {data.gemstone}, "
                          + $"buttons {OnOff(UI_MainMenu.Instance.FamilyButton.gameObject.activeSelf)}, family badge {OnOff(UI_MainMenu.Instance.Tag.gameObject.activeSelf)}, "
                          + $"fast-track cashier {OnOff(UI_MainMenu.Instance.FastTrackCashierGo.activeSelf)}, mask {OnOff(FullScreenMaskManager.Instance.Top.gameObject.activeSelf)}");
    }
    var cashier = GameObject.Find("Canvas/FastCahier");
    if (cashier != null)
        Console.WriteLine($"  fast-track popup shown, its own background {OnOff(cashier.GetComponent<Image>().enabled)}");
    // Lists only the pool instances that are active, which is how the pool marks them lent out.
    foreach (var effect in VipCarManager.Instance.Spawnpool.instances.Where(e => e.gameObject.activeSelf))
        Console.WriteLine($"  diamond effect shows {effect.Find("Diamond").GetComponent<TMPro.TextMeshPro>().text}");
}
