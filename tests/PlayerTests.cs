/*
 * Plays the main scene and checks the player controller's health, hurt sounds, death screen,
 * resurrection, leaderboard writes, walking and the plank hammers. Each test builds the scene with
 * Play, turns off the Spawn component, and then changes one thing at a time. That change may be a
 * field, a PlayerPrefs key, a virtual input axis or button, or a touchpad event. Time then moves
 * forward with Run or a single EngineLoop.Step, and the test asserts on state read back from the
 * scene. Saved prefs such as "bank", "res" and "movement" are set before the frame that reads
 * them.
 */
using Oculus.Platform;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void HealthComesFromTheSaveRegensToMaxAndFlashesByHitpoints()
    {
        // Hitpoints start at 1000, as the first assert shows. The damage overlay's alpha follows
        // the missing share of that: 700 left gives 0.3 and 600 left gives 0.4.
        MainScene scene = Play();
        scene.Spawn.enabled = false;
        Run(0.1f);
        playercontroller player = scene.Player;
        Assert.Equal(1000, player.hitpoints);
        // Regen is zeroed so the two damage readings and the overlay alpha are not moved by
        // healing in between.
        player.regen = 0;
        Hit(player.gameObject, 300f);
        Assert.Equal(700, player.hitpoints);
        Run(0.6f);
        Assert.Equal(0.3f, GameObject.Find("damtex").GetComponent<UnityEngine.UI.RawImage>().alpha, 3);
        Hit(player.gameObject, 100f);
        Run(0.6f);
        Assert.Equal(0.4f, GameObject.Find("damtex").GetComponent<UnityEngine.UI.RawImage>().alpha, 3);
        // At regen 100 the player climbs back from 600. The range allows a small overshoot of up
        // to 4 above 1000. The second check a second later shows the value stays capped and does
        // not keep rising.
        player.regen = 100;
        Run(8);
        Assert.InRange(player.hitpoints, 1000, 1004);
        Run(1);
        Assert.InRange(player.hitpoints, 1000, 1004);
    }

    [Fact]
    public void HurtSoundsNeverRepeatInARow()
    {
        MainScene scene = Play();
        scene.Spawn.enabled = false;
        Run(0.1f);
        AudioClip last = null;
        // Twelve hits one second apart give the clip picker many chances to repeat. Each clip must
        // differ from the one just before it, and the first is compared against null.
        for (int i = 0; i < 12; i++)
        {
            Hit(scene.Player.gameObject, 1f);
            Assert.NotSame(last, scene.Player.myAudioSource.clip);
            last = scene.Player.myAudioSource.clip;
            Run(1);
        }
    }

    [Fact]
    public void DeathShowsTheScreenHidesTheWeaponsAndWritesTheKills()
    {
        MainScene scene = Play();
        scene.Spawn.enabled = false;
        Run(0.1f);
        PlayerPrefs.SetInt("bank", 4321);
        scene.Player.zombies = 7;
        scene.Player.regen = 0;
        // 999 damage leaves 1 hitpoint, so the death screen must still be hidden. The next 1-point
        // hit is the lethal one.
        Hit(scene.Player.gameObject, 999f);
        Assert.False(scene.Player.MMOLD.activeSelf);
        Hit(scene.Player.gameObject, 1f);
        Assert.True(scene.Player.MMOLD.activeSelf);
        // The kill count comes from the zombies field and the bank from the "bank" pref set above.
        Assert.Equal("7 Zombies Killed          BANK: $4321", scene.DeathText.text);
        Assert.Null(GameObject.Find("weaponroot"));
        Assert.Equal(7, Leaderboards.Best("kills"));
    }

    [Fact]
    public void ResurrectionKillsTheZombiesAndRestoresHealthOnce()
    {
        MainScene scene = Play();
        // A "res" value of 2 marks resurrection as bought, the same value the perk text test shows
        // as "Resurrection Bought".
        PlayerPrefs.SetInt("res", 2);
        scene.Spawn.enabled = false;
        scene.Spawn.bosshitpoints = 6000;
        Run(0.1f);
        ZombieControl1 zombie = Object.Instantiate(scene.ZombiePrefab, new Vector3(42, 0, 20), new Quaternion(0, 0, 0, 0)).GetComponent<ZombieControl1>();
        bosscript boss = Object.Instantiate(scene.BossPrefab, new Vector3(10, 0, 40), new Quaternion(0, 0, 0, 0)).GetComponent<bosscript>();
        Run(0.1f);
        scene.Player.regen = 0;
        // Exactly 1000 damage is lethal. With resurrection owned, the death screen stays off and
        // health returns to 1000. The live zombie is killed, the boss reads 1000 and the
        // "resurrection" object is shown.
        Hit(scene.Player.gameObject, 1000f);
        Assert.False(scene.Player.MMOLD.activeSelf);
        Assert.Equal(1000, scene.Player.hitpoints);
        Assert.False(zombie.isAlive);
        Assert.Equal(1000, boss.hitpoints);
        Assert.True(GameObject.Find("resurrection").activeSelf);
        // Resurrection is spent, so a second lethal hit does reach the death screen.
        Hit(scene.Player.gameObject, 1000f);
        Assert.True(scene.Player.MMOLD.activeSelf);
    }

    [Fact]
    public void KillCountChangesGoToTheLeaderboardAndBoughtMovementSpeedsUp()
    {
        PlayerPrefs.SetInt("movement", 2);
        MainScene scene = Play();
        scene.Spawn.enabled = false;
        Run(0.1f);
        // Movement level 2 means bought, and the mover runs at speed 8.
        Assert.Equal(8, scene.Mover.speed);
        Assert.Null(Leaderboards.Best("test10"));
        scene.Player.zombies = 3;
        // The leaderboard write only happens on a later frame after the kill count changes, so the
        // test steps time before reading "test10".
        Run(0.1f);
        Assert.Equal(3, Leaderboards.Best("test10"));
    }

    [Fact]
    public void LeaderboardWriteShowsWhetherTheScoreChangedOrTheError()
    {
        MainScene scene = Play();
        scene.Spawn.enabled = false;
        Run(0.1f);
        scene.Player.zombies = 5;
        // The status text shows "LB" at once, before any frame runs. The result message only
        // appears after one engine step.
        scene.Player.transform.SendMessageUpwards("LB", null, SendMessageOptions.DontRequireReceiver);
        Assert.Equal("LB", scene.Player.text2.text);
        EngineLoop.Step(dt);
        Assert.Equal("Score updated.", scene.Player.text2.text);
        Assert.Equal(5, Leaderboards.Best("kills"));
        // Sending the same score of 5 a second time does not change the best, so the message
        // switches to "Score NOT updated.".
        scene.Player.transform.SendMessageUpwards("LB", null, SendMessageOptions.DontRequireReceiver);
        EngineLoop.Step(dt);
        Assert.Equal("Score NOT updated.", scene.Player.text2.text);

        // A lone player object built outside the main scene makes the same request end in a
        // message that starts with "Error: ".
        EngineLoop.Reset();
        GameObject lone = Obj("player");
        lone.AddComponent<playercontroller>().text2 = lone.AddComponent<UnityEngine.UI.Text>();
        lone.SetActive(true);
        lone.transform.SendMessageUpwards("LB", null, SendMessageOptions.DontRequireReceiver);
        EngineLoop.Step(dt);
        Assert.StartsWith("Error: ", lone.GetComponent<playercontroller>().text2.text);
    }

    [Fact]
    public void ThumbstickWalksAlongTheViewAtSpeedWithTheHeightPinned()
    {
        MainScene scene = Play();
        scene.Spawn.enabled = false;
        scene.Look(new Vector3(10, 1.75f, 40));
        Input.SetAxis("Oculus_GearVR_LThumbstickY", 1);
        Run(1);
        Input.SetAxis("Oculus_GearVR_LThumbstickY", 0);
        // Precision 0 rounds both values, so the player only has to land within half a unit of z
        // 16. The y assert checks that height is held at 0 while walking.
        Assert.Equal(16, scene.Player.transform.position.z, 0);
        Assert.Equal(0, scene.Player.transform.position.y);
        Input.SetAxis("Oculus_GearVR_LThumbstickX", 1);
        Run(1);
        Input.SetAxis("Oculus_GearVR_LThumbstickX", 0);
        Assert.Equal(14, scene.Player.transform.position.x, 0);
    }

    [Fact]
    public void WallsPushBackAndSwipesWalkUntilATap()
    {
        MainScene scene = Play();
        scene.Spawn.enabled = false;
        scene.Look(new Vector3(10, 1.75f, 40));
        Run(0.1f);
        // A Left swipe starts a walk forward that keeps going with no further input until a
        // SingleTap stops it.
        OVRTouchpad.Touch(OVRTouchpad.TouchEvent.Left);
        Run(1);
        Assert.Equal(16, scene.Player.transform.position.z, 0);
        OVRTouchpad.Touch(OVRTouchpad.TouchEvent.SingleTap);
        Run(1);
        Assert.Equal(16, scene.Player.transform.position.z, 0);
        // A Right swipe walks backward, here from 16 back to 12 over one second, and the tap
        // afterwards stops it.
        OVRTouchpad.Touch(OVRTouchpad.TouchEvent.Right);
        Run(1);
        OVRTouchpad.Touch(OVRTouchpad.TouchEvent.SingleTap);
        Assert.Equal(12, scene.Player.transform.position.z, 0);

        // Placed at z 33.95 with a forward swipe, the player ends one step later at 33.5. So he is
        // pushed back, not just stopped.
        scene.Player.transform.position = new Vector3(10, 0, 33.95f);
        OVRTouchpad.Touch(OVRTouchpad.TouchEvent.Left);
        EngineLoop.Step(dt);
        Assert.Equal(33.5f, scene.Player.transform.position.z, 3);
    }

    [Fact]
    public void WithAControllerTheTouchpadWalksAndAClickDoublesSpeed()
    {
        checkcontroller.Lcontroller = true;
        MainScene scene = Play();
        scene.Spawn.enabled = false;
        scene.Look(new Vector3(10, 1.75f, 40));
        // The run of just over five seconds comes before the touchpad is used, as in the other
        // test that sets a controller flag.
        Run(5.1f);
        OVRInput.touchpad = new Vector2(0, 1);
        Run(1);
        Assert.Equal(16, scene.Player.transform.position.z, 0);
        // Holding the touchpad click doubles the walk. Over the next second z grows by 8 (16 to
        // 24) where it grew to 16 before.
        OVRInput.SetButton(OVRInput.Button.PrimaryTouchpad, true);
        Run(1);
        Assert.Equal(24, scene.Player.transform.position.z, 0);
    }

    /// <summary>
    /// Unfreezes one plank and moves it to the origin, so a hammer has something to put back.
    /// </summary>
    static void Loosen(int plank)
    {
        GameObject wood = GameObject.Find("wood" + plank);
        wood.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        wood.transform.position = new Vector3(0, 0, 0);
    }

    [Fact]
    public void HammersPutThePlanksBackOnTheirOwnTerms()
    {
        MainScene scene = Play();
        scene.Spawn.enabled = false;
        GameObject h = Obj("hammer");
        h.AddComponent<hammer>();
        h.SetActive(true);
        GameObject ht = Obj("hammert");
        hammert tutorialHammer = ht.AddComponent<hammert>();
        ht.SetActive(true);
        Run(0.1f);

        // With every plank in place, a hit costs nothing and money stays at 100.
        Hit(h, 1f);
        Assert.Equal(100, scene.Spawn.money);
        for (int i = 5; i <= 8; i++) Loosen(i);
        // Restoring the four loosened planks 5 to 8 spends the whole 100. Each plank goes back to
        // its PlankRest entry and is frozen again.
        Hit(h, 1f);
        Assert.Equal(0, scene.Spawn.money);
        for (int i = 5; i <= 8; i++)
        {
            Assert.Equal(MainScene.PlankRest[i - 1], GameObject.Find("wood" + i).transform.position);
            Assert.Equal(RigidbodyConstraints.FreezeAll, GameObject.Find("wood" + i).GetComponent<Rigidbody>().constraints);
        }

        // hidewood drops planks 1 to 4 to y −10. The hammer10 hit does not restore wood1 at level
        // 3 but does at level 4.
        GameObject.Find("hammer10").GetComponent<hammer1>().hidewood();
        for (int i = 1; i <= 4; i++) Assert.Equal(-10, GameObject.Find("wood" + i).transform.position.y);
        scene.Spawn.level = 3;
        Hit(GameObject.Find("hammer10"), 1f);
        Assert.Equal(-10, GameObject.Find("wood1").transform.position.y);
        scene.Spawn.level = 4;
        Hit(GameObject.Find("hammer10"), 1f);
        Assert.Equal(MainScene.PlankRest[0], GameObject.Find("wood1").transform.position);

        Loosen(2);
        // The tutorial hammer rebuilds wood2 on its own and sets its rebuilt flag.
        Hit(ht, 1f);
        Assert.True(tutorialHammer.rebuilt);
        Assert.Equal(MainScene.PlankRest[1], GameObject.Find("wood2").transform.position);
        Assert.Equal(RigidbodyConstraints.FreezeAll, GameObject.Find("wood2").GetComponent<Rigidbody>().constraints);
    }
}
