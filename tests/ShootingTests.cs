/*
 * Exercises shootscript guns in the main scene and the standalone touch gun shootscript2. It
 * covers damage, magazines and reserve, reload paths, the aim line and fire rate. Arm picks a
 * weapon slot, and Target places a hit box. Shoot fires at a point, and the tests read headpoints,
 * currentammo, ammo and the ammo text afterwards. Weapon values come from PlayerPrefs keys that
 * are read when a slot becomes active. So prefs are written before the weapon is switched to.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShootingTests : GameTest
{
    /// <summary>
    /// A point on the left of the start. Most tests aim here.
    /// </summary>
    static readonly Vector3 west = new Vector3(0, 1.75f, 12);

    [Fact]
    public void Fire1ShotDamagesTheTargetBySavedPistolDamage()
    {
        MainScene scene = Arm(1);
        head target = Target(west);
        Shoot(scene, west);
        // One pistol shot at the default saved damage takes 20 off the target. The text reads
        // magazine 9 of 10, then the reserve of 1000.
        Assert.Equal(-20, target.headpoints);
        Assert.Equal("9 1000", GameObject.Find("ammotex").GetComponent<Text>().text);
    }

    [Fact]
    public void SetgunsReadsEachWeaponsSavedValues()
    {
        MainScene scene = Play();
        PlayerPrefs.SetInt("SMDA", 30);
        PlayerPrefs.SetInt("SMMC", 40);
        PlayerPrefs.SetInt("SMRF", 70);
        PlayerPrefs.SetInt("PIRF", 50);
        PlayerPrefs.SetInt("SHDA", 50);
        PlayerPrefs.SetInt("SHRF", 30);
        PlayerPrefs.SetInt("HMDA", 45);
        PlayerPrefs.SetInt("HMMC", 50);
        PlayerPrefs.SetInt("HMRF", 30);
        PlayerPrefs.SetInt("reload", 15);
        // Switching through each slot and running a frame makes that gun read its prefs. The
        // expected fire speeds are the saved rate divided by 20: 70→3.5, 50→2.5, 30→1.5.
        foreach (int slot in new[] { 2, 3, 4, 5 }) { scene.Selector.currentWeapon = slot; Run(0.1f); }
        Assert.Equal(30, scene.Guns[2].damage);
        Assert.Equal(20, scene.Guns[2].magcapacity);
        Assert.Equal(3.5f, scene.Guns[2].fireAnimSpeed);
        Assert.Equal(10, scene.Guns[3].damage);
        Assert.Equal(20, scene.Guns[3].magcapacity);
        Assert.Equal(2.5f, scene.Guns[3].fireAnimSpeed);
        Assert.Equal(350, scene.Guns[4].damage);
        Assert.Equal(1.5f, scene.Guns[4].fireAnimSpeed);
        Assert.Equal(6, scene.Guns[4].magcapacity);
        Assert.Equal(45, scene.Guns[5].damage);
        Assert.Equal(50, scene.Guns[5].magcapacity);
        Assert.Equal(1.5f, scene.Guns[5].fireAnimSpeed);
        Assert.Equal(1.5f, scene.Guns[5].anim["HMGreload"].speed);
    }

    [Fact]
    public void EmptyMagazineReloadsFromReserveAndASmallReserveIsAllLoaded()
    {
        MainScene scene = Arm(1);
        shootscript gun = scene.Guns[1];
        Target(west);
        gun.currentammo = 0;
        Shoot(scene, west);
        // A shot on an empty magazine loads a full 10 from the 1000 reserve, which leaves 990.
        Assert.Equal(10, gun.currentammo);
        Assert.Equal(990, gun.ammo);

        Run(1);
        gun.currentammo = 0;
        gun.ammo = 4;
        Shoot(scene, west);
        Assert.Equal(4, gun.currentammo);
        Assert.Equal(1, gun.ammo);
        Assert.Equal(0.78f, GameObject.Find("ammunition").transform.localScale.x);
        Assert.Equal("4 1", GameObject.Find("ammotex").GetComponent<Text>().text);
    }

    [Fact]
    public void RoofHitReloadsAtOnceAndAnAmmoHitAddsFiftyAndTwoHundred()
    {
        MainScene scene = Arm(1);
        shootscript gun = scene.Guns[1];
        // The target is tagged "roof". With 3 in the magazine, the shot leaves 2, and the reload
        // takes the other 8: 1000−8=992.
        Target(west, "roof");
        gun.currentammo = 3;
        Shoot(scene, west);
        Assert.Equal(10, gun.currentammo);
        Assert.Equal(992, gun.ammo);

        Run(1);
        Target(new Vector3(10, 1.75f, 2), "ammo");
        Shoot(scene, new Vector3(10, 1.75f, 2));
        // An "ammo" target adds 50 to the magazine after the shot (10−1+50=59) and 200 to the
        // reserve (992+200=1192).
        Assert.Equal(59, gun.currentammo);
        Assert.Equal(1192, gun.ammo);
    }

    [Fact]
    public void AkimboAlternatesThePistolsAndTheSecondAimsFromItsOwnCamera()
    {
        MainScene scene = Play();
        GameObject cam2 = Obj("FPCAM2", MainScene.PlayerStart + new Vector3(0, 1.75f, 0));
        cam2.AddComponent<LineRenderer>();
        cam2.SetActive(true);
        // The second camera looks at a different point, so the second pistol's hit can be told
        // apart from the first's.
        cam2.transform.LookAt(new Vector3(10, 1.75f, 2));
        scene.Guns[3].FPCAM2 = cam2;
        scene.Spawn.enabled = false;
        scene.Selector.currentWeapon = 3;
        Run(0.1f);
        head first = Target(west), second = Target(new Vector3(10, 1.75f, 2));
        scene.Look(west);
        Input.SetButton("Fire1", true);
        Run(0.4f);
        Input.SetButton("Fire1", false);
        // Each pistol hit one target for 10 within 0.4 s, so the shots alternated and each aimed
        // from its own camera.
        Assert.Equal(-10, first.headpoints);
        Assert.Equal(-10, second.headpoints);
        Assert.Equal(8, scene.Guns[3].currentammo);
    }

    [Fact]
    public void ShotgunReloadsShellByShellThenMovesTheAmmoOnce()
    {
        MainScene scene = Arm(4);
        shootscript gun = scene.Guns[4];
        gun.currentammo = 0;
        gun.ammo = 100;
        Shoot(scene, west);
        Run(2);
        // Two seconds in, no shell has counted yet. By seven seconds the magazine holds 6, and the
        // reserve has dropped by those 6 in one move.
        Assert.Equal(0, gun.currentammo);
        Run(5);
        Assert.Equal(6, gun.currentammo);
        Assert.Equal(94, gun.ammo);
    }

    [Fact]
    public void AimLineEndsAtTheHitPointOrThirtyUnitsOut()
    {
        MainScene scene = Arm(1);
        Target(west);
        LineRenderer line = scene.FPCAM.GetComponent<LineRenderer>();
        scene.Look(west);
        Run(0.1f);
        // The line ends on the hit surface of the target at x 0.5, not at its centre.
        Assert.Equal(new Vector3(0.5f, 1.75f, 12), line.GetPosition(1));
        scene.Look(new Vector3(10, 1.75f, 40));
        Run(0.1f);
        Assert.Equal(scene.FPCAM.transform.position, line.GetPosition(0));
        // Looking along +z with nothing hit, the end (10, 1.75, 42) is 30 units past a camera at z
        // 12.
        Assert.Equal(new Vector3(10, 1.75f, 42), line.GetPosition(1));
    }

    [Fact]
    public void FireRateFollowsTheFireAnimationSpeed()
    {
        // Counts shots by damage: each pistol hit takes 20, so the shot count is −headpoints/20.
        int ShotsInTwoSeconds(int rate)
        {
            MainScene scene = Play();
            PlayerPrefs.SetInt("PIRF", rate);
            scene.Spawn.enabled = false;
            scene.Selector.currentWeapon = 1;
            Run(0.1f);
            scene.Guns[1].currentammo = 1000;
            head target = Target(west);
            scene.Look(west);
            Input.SetButton("Fire1", true);
            Run(2);
            Input.SetButton("Fire1", false);
            return (int)(-target.headpoints / 20);
        }
        int normal = ShotsInTwoSeconds(20);
        EngineLoop.Reset();
        int fast = ShotsInTwoSeconds(30);
        Assert.InRange(normal, 7, 9);
        // Rate 30 is 1.5 times rate 20. The ranges allow one frame of slack around about 8 and 12
        // shots in two seconds.
        Assert.InRange(fast, 11, 13);
    }

    [Fact]
    public void AfterAControllerIsFoundOnlyTheIndexTriggerFires()
    {
        checkcontroller.Rcontroller = true;
        MainScene scene = Arm(1);
        head target = Target(west);
        Run(5);
        Shoot(scene, west);
        // Once the right controller flag is set and five seconds have passed, Fire1 does nothing.
        // Only the index trigger fires.
        Assert.Equal(0, target.headpoints);
        OVRInput.SetButton(OVRInput.Button.PrimaryIndexTrigger, true);
        Run(0.1f);
        Assert.Equal(-20, target.headpoints);
    }

    /// <summary>
    /// Builds a shootscript2 by hand with 25 damage, a 10-round magazine and a reserve of 100. The
    /// camera is at (0, 1, 0) facing a target 5 units ahead.
    /// </summary>
    static shootscript2 TouchGun(out head target)
    {
        target = Target(new Vector3(0, 1, 5));
        GameObject cam = Obj("cam", new Vector3(0, 1, 0));
        cam.SetActive(true);
        GameObject g = Obj("gun");
        Animation anim = g.AddComponent<Animation>();
        anim.AddClip("fire", 0.25f);
        anim.AddClip("reload", 1f);
        shootscript2 gun = g.AddComponent<shootscript2>();
        gun.anim = anim;
        gun.FPCAM = cam;
        gun.ammotext = Obj("ammotext").AddComponent<Text>();
        gun.ammunition = Obj("ammunition");
        gun.firetext = "fire";
        gun.reloadtext = "reload";
        gun.damage = 25;
        gun.fireAnimSpeed = 1;
        gun.magcapacity = 10;
        gun.currentammo = 10;
        gun.ammo = 100;
        g.SetActive(true);
        Run(0.1f);
        return gun;
    }

    [Fact]
    public void EachTapFiresOneShot()
    {
        shootscript2 gun = TouchGun(out head target);
        OVRTouchpad.Touch(OVRTouchpad.TouchEvent.SingleTap);
        Run(1);
        Assert.Equal(-25, target.headpoints);
        OVRTouchpad.Touch(OVRTouchpad.TouchEvent.SingleTap);
        // The second tap fires with no time run in between, so each tap is handled at once. The
        // text then shows 8 in the magazine and 100 in reserve.
        Assert.Equal(-50, target.headpoints);
        Assert.Equal("8 100", gun.ammotext.text);
    }

    [Fact]
    public void AmmoHitSellsReserveOnlyAboveTwoThousandAndReloadTakesAFullMagazine()
    {
        GameObject so = Obj("SpawnObject");
        spawn sp = so.AddComponent<spawn>();
        sp.enabled = false;
        so.SetActive(true);
        shootscript2 gun = TouchGun(out head target);
        target.gameObject.tag = "ammo";
        // Money of exactly 2000 buys nothing. 2001 buys 200 reserve for 2000 and leaves 1.
        sp.money = 2000;
        OVRTouchpad.Touch(OVRTouchpad.TouchEvent.SingleTap);
        Assert.Equal(100, gun.ammo);
        Run(1);
        sp.money = 2001;
        OVRTouchpad.Touch(OVRTouchpad.TouchEvent.SingleTap);
        Assert.Equal(300, gun.ammo);
        Assert.Equal(1, sp.money);

        Run(1);
        gun.currentammo = 0;
        OVRTouchpad.Touch(OVRTouchpad.TouchEvent.SingleTap);
        // An empty magazine on a tap reloads a full 10 from the 300 reserve, which leaves 290.
        Assert.Equal(10, gun.currentammo);
        Assert.Equal(290, gun.ammo);
        Run(1.5f);
        gun.currentammo = 0;
        gun.ammo = 3;
        OVRTouchpad.Touch(OVRTouchpad.TouchEvent.SingleTap);
        Assert.Equal(3, gun.currentammo);
        Assert.Equal(1, gun.ammo);
        Assert.True(gun.ammunition.activeSelf);
    }
}
