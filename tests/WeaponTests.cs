/*
 * Checks that shooting a weapon sign buys its slot only when money is strictly above the cost,
 * subtracts that cost and switches the selector, and that hitting a gunmt object switches the
 * weapon without charging anything.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : GameTest
{
    [Fact]
    public void ShotAtAkimboSignBuysWeaponThreeAndShowsOnlyThatSlot()
    {
        MainScene scene = Play();
        Run(3);
        Assert.Equal(1, scene.Selector.currentWeapon);
        scene.Spawn.akimbo.SetActive(true);
        Vector3 sign = scene.Spawn.akimbo.transform.position;

        scene.Spawn.money = 1000;
        Shoot(scene, sign);
        // At exactly 1000 the purchase is refused and nothing changes, while at 1500 it succeeds,
        // taking 1000 and leaving 500.
        Assert.Equal(1, scene.Selector.currentWeapon);
        Assert.Equal(1000, scene.Spawn.money);

        scene.Spawn.money = 1500;
        Shoot(scene, sign);
        Assert.Equal(3, scene.Selector.currentWeapon);
        Assert.Equal(500, scene.Spawn.money);
        // Only slot 3 among guns one to five may stay active.
        for (int i = 1; i <= 5; i++) Assert.Equal(i == 3, scene.Guns[i].gameObject.activeSelf);
    }

    [Fact]
    public void SignsBuyTheirSlotOnlyAboveCostAndGunmtIsFree()
    {
        MainScene scene = Arm(1);
        GameObject shotgunSign = scene.Spawn.shotty, heavySign = scene.Spawn.MGun;
        shotgunSign.SetActive(true);
        heavySign.SetActive(true);

        scene.Spawn.money = 8000;
        // 8000 is not above the heavy sign's 8000 cost, but it does buy the shotgun for 5000,
        // leaving 3000.
        Shoot(scene, heavySign.transform.position);
        Assert.Equal(1, scene.Selector.currentWeapon);
        Assert.Equal(8000, scene.Spawn.money);

        Shoot(scene, shotgunSign.transform.position);
        Assert.Equal(4, scene.Selector.currentWeapon);
        Assert.Equal(3000, scene.Spawn.money);
        Assert.Equal(80, shotgunSign.GetComponent<shot>().hitpoints);
        scene.Spawn.money = 8001;
        Shoot(scene, heavySign.transform.position);
        Assert.Equal(5, scene.Selector.currentWeapon);
        Assert.Equal(1, scene.Spawn.money);

        scene.Selector.currentWeapon = 1;

        Obj("free").AddComponent<gunmt>().gameObject.SetActive(true);
        Hit(GameObject.Find("free"), 0f);
        Assert.Equal(5, scene.Selector.currentWeapon);
        Assert.Equal(1, scene.Spawn.money);
    }
}
