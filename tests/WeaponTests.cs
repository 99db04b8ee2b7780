using UnityEngine;
using Xunit;

public class WeaponTests : GameTest
{
    [Fact]
    public void Job1_ShotAtAkimboSignBuysWeaponThreeAndShowsOnlyThatSlot()
    {
        MainScene scene = Play();
        Run(3);
        Assert.Equal(1, scene.Selector.currentWeapon);
        scene.Spawn.akimbo.SetActive(true);
        Vector3 sign = scene.Spawn.akimbo.transform.position;

        scene.Spawn.money = 1000;
        Shoot(scene, sign);
        Assert.Equal(1, scene.Selector.currentWeapon);
        Assert.Equal(1000, scene.Spawn.money);

        scene.Spawn.money = 1500;
        Shoot(scene, sign);
        Assert.Equal(3, scene.Selector.currentWeapon);
        Assert.Equal(500, scene.Spawn.money);
        for (int i = 1; i <= 5; i++) Assert.Equal(i == 3, scene.Guns[i].gameObject.activeSelf);
    }
}
