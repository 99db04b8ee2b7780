/*
 * Drives the gaze upgrade shops, upgraderay, upgraderayPP and upgradecon, and the one-off unlock
 * buttons. Each test sets prices through PlayerPrefs, builds a camera and shop, and places a
 * tagged sign in front of the camera. It then presses Fire1 or the index trigger for a set time. A
 * purchase raises the pref and takes its price from "bank", or from "total" for unlocks. The bank
 * must be strictly above the price. After any attempt the shop waits about a second before it
 * accepts another.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Creates a tagged box at a given point for the camera's ray to hit. If gunup is given, the
    /// helper also adds a slider component (the PP type when pp is set) bound to that pref key, on
    /// a slider with max 3000.
    /// </summary>
    static GameObject Sign(string tag, Vector3 at, string gunup = null, bool pp = false)
    {
        GameObject go = Obj("sign" + at.x, at, tag);
        MainScene.Box(go, Vector3.zero, new Vector3(1, 1, 0.2f));
        go.AddComponent<TextMesh>();
        if (gunup != null)
        {
            Slider slid = Obj("slider").AddComponent<Slider>();
            slid.maxValue = 3000;
            if (pp) { upgradesliderPP s = go.AddComponent<upgradesliderPP>(); s.gunup = gunup; s.slid = slid; }
            else { upgradeslider s = go.AddComponent<upgradeslider>(); s.gunup = gunup; s.slid = slid; }
        }
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Returns the camera, not the shop, so that callers can wire it into the shop's camera field
    /// themselves.
    /// </summary>
    static GameObject Shop<T>(out T shop) where T : MonoBehaviour, new()
    {
        GameObject cam = Obj("camera");
        cam.AddComponent<Camera>();
        cam.SetActive(true);
        GameObject go = Obj("shop");
        shop = go.AddComponent<T>();
        go.SetActive(true);
        return cam;
    }

    static upgraderay Ray(out GameObject cam)
    {
        cam = Shop(out upgraderay shop);
        shop.camera1 = cam.GetComponent<Camera>();
        shop.aim = Obj("aim");
        shop.tex = Obj("tex").AddComponent<TextMesh>();
        shop.tex2 = Obj("tex2").AddComponent<TextMesh>();
        return shop;
    }

    static upgraderayPP Other()
    {
        GameObject cam = Shop(out upgraderayPP shop);
        shop.camera1 = cam.GetComponent<Camera>();
        shop.aim = Obj("aim");
        shop.tex = Obj("tex").AddComponent<TextMesh>();
        shop.tex2 = Obj("tex2").AddComponent<TextMesh>();
        return shop;
    }

    static upgradecon Controller()
    {
        GameObject cam = Shop(out upgradecon shop);
        // upgradecon takes the camera GameObject, while the other shops take its Camera component.
        shop.camera1 = cam;
        shop.aim = Obj("aim");
        shop.tex = Obj("tex").AddComponent<TextMesh>();
        shop.tex2 = Obj("tex2").AddComponent<TextMesh>();
        return shop;
    }

    /// <summary>
    /// Holds Fire1 for the given time and then releases it.
    /// </summary>
    static void Press(float seconds)
    {
        Input.SetButton("Fire1", true);
        Run(seconds);
        Input.SetButton("Fire1", false);
    }

    [Fact]
    public void GazeAtAnUpgradeShowsItsPriceAndFireBuysALevel()
    {
        PlayerPrefs.SetInt("PIDA", 10);
        PlayerPrefs.SetInt("bank", 5001);
        upgraderay shop = Ray(out GameObject cam);
        GameObject sign = Sign("UP", new Vector3(0, 0, 5), "PIDA");
        Run(0.1f);
        // Pistol damage at 10 is priced at 5000. After the buy the price shown is 10000.
        Assert.Equal("Upgrade Pistol Damage: " + 5000f.ToString("C0"), shop.tex.text);
        Press(0.1f);
        Assert.Equal(20, PlayerPrefs.GetInt("PIDA"));
        // 5001 minus the 5000 price leaves 1, and the slider moves to the new value 20.
        Assert.Equal(1, PlayerPrefs.GetInt("bank"));
        Assert.Equal(20, sign.GetComponent<upgradeslider>().slid.value);
        Run(0.1f);
        Assert.Equal(10000f.ToString("C0"), shop.tex2.text);
    }

    [Fact]
    public void ARefusalStillWaitsASecondAndAnEqualBankOrTheCapRefuses()
    {
        PlayerPrefs.SetInt("PIDA", 10);
        PlayerPrefs.SetInt("bank", 5000);
        upgraderay shop = Ray(out GameObject cam);
        GameObject sign = Sign("UP", new Vector3(0, 0, 5), "PIDA");
        // A bank equal to the price is refused.
        Press(0.1f);
        Assert.Equal(10, PlayerPrefs.GetInt("PIDA"));
        PlayerPrefs.SetInt("bank", 100000);
        // After the refusal, 0.5 s is still inside the wait, so nothing is bought. The next press
        // ends past one second and buys. The same holds between the two purchases.
        Press(0.5f);
        Assert.Equal(10, PlayerPrefs.GetInt("PIDA"));
        Press(0.6f);
        Assert.Equal(20, PlayerPrefs.GetInt("PIDA"));
        Press(0.5f);
        Assert.Equal(20, PlayerPrefs.GetInt("PIDA"));
        Press(0.6f);
        Assert.Equal(30, PlayerPrefs.GetInt("PIDA"));
        Assert.Equal(100000 - 5000 - 10000, PlayerPrefs.GetInt("bank"));

        // Setting the slider's current value to 100 blocks any further purchase, even with plenty
        // of money.
        sign.GetComponent<upgradeslider>().current = 100;
        Run(1.1f);
        Press(0.1f);
        Assert.Equal(30, PlayerPrefs.GetInt("PIDA"));
    }

    [Fact]
    public void MovementAndResurrectionAreBoughtOnceAtTheirPrices()
    {
        PlayerPrefs.SetInt("movement", 1);
        PlayerPrefs.SetInt("res", 1);
        PlayerPrefs.SetInt("bank", 1000000);
        upgraderay shop = Ray(out GameObject cam);
        GameObject move = Sign("move", new Vector3(0, 0, 5));
        Sign("resurrection", new Vector3(5, 0, 5));
        Press(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("movement"));
        // The refused movement purchase shows its price of 1,000,000. Again, a bank equal to the
        // price is not enough.
        Assert.Equal("$1,000,000", shop.tex2.text);
        PlayerPrefs.SetInt("bank", 1600001);
        Press(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("movement"));
        Assert.Equal(600001, PlayerPrefs.GetInt("bank"));
        Assert.Equal("Movement Bought", move.GetComponent<TextMesh>().text);
        Assert.Equal(Color.green, move.GetComponent<TextMesh>().color);
        // Movement is already bought, so a second press takes no money.
        Press(0.1f);
        Assert.Equal(600001, PlayerPrefs.GetInt("bank"));

        cam.transform.LookAt(new Vector3(5, 0, 5));
        Press(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("res"));
        // Resurrection costs 500000: 600001 becomes 100001.
        Assert.Equal(100001, PlayerPrefs.GetInt("bank"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheOtherShopsChargeForMovementOnlyUntilItIsBought(bool controller)
    {
        PlayerPrefs.SetInt("movement", 1);
        PlayerPrefs.SetInt("bank", 2500000);
        // Both other shop types charge 1,000,000 for movement and set it to 2.
        if (controller) Controller(); else Other();
        Sign("move", new Vector3(0, 0, 5));
        OVRInput.SetButton(OVRInput.Button.PrimaryIndexTrigger, true);
        Press(0.5f);
        Assert.Equal(2, PlayerPrefs.GetInt("movement"));
        Assert.Equal(1500000, PlayerPrefs.GetInt("bank"));
    }

    [Fact]
    public void SecondScaleSignsStopAtTheirEndLevels()
    {
        PlayerPrefs.SetInt("reload", 19);
        PlayerPrefs.SetInt("bank", 1000000);
        upgraderay shop = Ray(out GameObject cam);
        Sign("UP2", new Vector3(0, 0, 5), "reload");
        Press(0.1f);
        // reload moves from 19 to 20 for 150000. The next attempt at 20 is refused and charges
        // nothing.
        Assert.Equal(20, PlayerPrefs.GetInt("reload"));
        Assert.Equal(1000000 - 150000, PlayerPrefs.GetInt("bank"));
        Run(1.1f);
        Press(0.1f);
        Assert.Equal(20, PlayerPrefs.GetInt("reload"));
        Assert.Equal(1000000 - 150000, PlayerPrefs.GetInt("bank"));
    }

    [Fact]
    public void TheOtherShopRaisesReloadByTwoUpToThirty()
    {
        PlayerPrefs.SetInt("reload", 28);
        PlayerPrefs.SetInt("bank", 1000000);
        Other();
        Sign("UP2", new Vector3(0, 0, 5), "reload", true);
        Press(0.1f);
        // In this shop a reload step adds 2, from 28 to 30, for the same 150000. 30 is its end.
        Assert.Equal(30, PlayerPrefs.GetInt("reload"));
        Assert.Equal(1000000 - 150000, PlayerPrefs.GetInt("bank"));
        Run(1.1f);
        Press(0.1f);
        Assert.Equal(30, PlayerPrefs.GetInt("reload"));
    }

    [Fact]
    public void TheControllerShopBuysWithTheIndexTrigger()
    {
        PlayerPrefs.SetInt("SMRF", 60);
        PlayerPrefs.SetInt("bank", 70000);
        upgradecon shop = Controller();
        Sign("UP", new Vector3(0, 0, 5), "SMRF", true);
        // Fire1 alone buys nothing here. The index trigger buys SMG rate 60→70 for 60000, and the
        // next price shown is 80000.
        Press(0.1f);
        Assert.Equal(60, PlayerPrefs.GetInt("SMRF"));
        OVRInput.SetButton(OVRInput.Button.PrimaryIndexTrigger, true);
        Run(0.5f);
        Assert.Equal(70, PlayerPrefs.GetInt("SMRF"));
        Assert.Equal(10000, PlayerPrefs.GetInt("bank"));
        Assert.Equal("Upgrade SMG Rate Of Fire: " + 80000f.ToString("C0"), shop.tex.text);
    }

    [Fact]
    public void OneOffUnlocksInOneVisitAreBoughtFromTheTotalLeftAboveTheirPrice()
    {
        PlayerPrefs.SetInt("total", 7500);
        GameObject banksy = Obj("bank");
        TextMesh bankText = banksy.AddComponent<TextMesh>();
        banksy.AddComponent<bank>();
        banksy.SetActive(true);
        GameObject mc = Unlock("MC", banksy), fr = Unlock("FR", banksy);
        Run(0.1f);

        // MC takes 2500 off the 7500 total. Its label gets a tick and turns black, its collider is
        // turned off, and the bank text shows the new total.
        Hit(mc, 1f);
        Assert.Equal(1, PlayerPrefs.GetInt("MC"));
        Assert.Equal(5000, PlayerPrefs.GetInt("total"));
        Assert.Equal("MC✓", mc.GetComponent<TextMesh>().text);
        Assert.Equal(Color.black, mc.GetComponent<TextMesh>().color);
        Assert.False(mc.GetComponent<BoxCollider>().enabled);
        Assert.Equal("Bank: $5000", bankText.text);

        // FR is refused with 5000 left, so its price is not below that. Its collider stays on.
        Hit(fr, 1f);
        Assert.Equal(0, PlayerPrefs.GetInt("FR"));
        Assert.Equal(5000, PlayerPrefs.GetInt("total"));
        Assert.True(fr.GetComponent<BoxCollider>().enabled);
    }

    /// <summary>
    /// Builds an unlock button labelled with its own key, with a collider to be hit, and links it
    /// to the bank text object.
    /// </summary>
    static GameObject Unlock(string upgrade, GameObject banksy)
    {
        GameObject go = Obj(upgrade);
        go.AddComponent<TextMesh>().text = upgrade;
        go.AddComponent<BoxCollider>();
        upgrades unlock = go.AddComponent<upgrades>();
        unlock.upgrade = upgrade;
        unlock.banksy = banksy;
        go.SetActive(true);
        return go;
    }
}
