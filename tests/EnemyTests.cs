/*
 * Tests that drive the main scene's enemy scripts through the stepped engine loop and check planks
 * knocked from doorways, damage to the player, pay into Spawn.money and the "bank" pref, the kill
 * count and removal of bodies. Each test builds a room with Room(), places prefabs with Spawned,
 * advances time with Run or EngineLoop.Step, and shoots with Hit, which sends "Damage" upward from
 * the object struck. State set during a test, such as the static ZombieControl1.doorS and
 * PlayerPrefs, carries across its steps, while GameTest resets the engine before each test.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>The main scene with the spawner held back, so only the test's enemies come.</summary>
    static MainScene Room()
    {
        MainScene scene = Play();
        scene.Spawn.enabled = false;
        // Zeroed before the first step, so the exact hitpoint drops asserted in these tests come
        // only from enemy hits.
        scene.Player.regen = 0;
        return scene;
    }

    static GameObject Spawned(GameObject prefab, Vector3 at)
    {
        return Object.Instantiate(prefab, at, new Quaternion(0, 0, 0, 0));
    }

    static ZombieControlTutorial TutorialZombie(MainScene scene, Vector3 at)
    {
        GameObject z = Spawned(scene.ZombiePrefab, at);
        // The prefab's ZombieControl1 is destroyed at once, before any step runs, so only the
        // added tutorial script drives the body; it gets the first child as its head and reuses
        // the prefab's box collider.
        Object.DestroyImmediate(z.GetComponent<ZombieControl1>());
        ZombieControlTutorial tutorial = z.AddComponent<ZombieControlTutorial>();
        tutorial.headzom = z.transform.GetChild(0).gameObject;
        tutorial.box = z.GetComponent<BoxCollider>();
        // 30 points: one 40 hit kills it, and a 1 head hit followed by a 1 body hit leaves 26, as
        // the last tutorial test checks.
        tutorial.hitpoints = 30;
        return tutorial;
    }

    /// <summary>
    /// Plank n is named "wood" + n and rests at PlankRest[n - 1], so the index is one below the
    /// plank number; any position other than that rest counts as fallen.
    /// </summary>
    static bool Fallen(int plank) { return GameObject.Find("wood" + plank).transform.position != MainScene.PlankRest[plank - 1]; }

    [Fact]
    public void ZombieBreaksItsDoorwayPlankByPlankThenHitsThePlayer()
    {
        MainScene scene = Room();
        ZombieControl1 zombie = Spawned(scene.ZombiePrefab, new Vector3(42, 0, 20)).GetComponent<ZombieControl1>();
        // At (42, 0, 20) the zombie joins group 0, whose doorway holds planks 5 to 8: after 3 s
        // plank 5 is down and plank 8 is not.
        Run(3);
        Assert.Equal(0, zombie.zomgroup);
        Assert.True(Fallen(5));
        Assert.False(Fallen(8));
        Run(6);
        Assert.True(Fallen(6) && Fallen(7) && Fallen(8));
        Assert.False(Fallen(1));
        // All four planks are down by 9 s, yet the player still has the full 1000, so the chase
        // has not reached him.
        Assert.Equal(1000, scene.Player.hitpoints);
        Run(3);
        ZombieControl1.doorS = 4; // a rebuild while it chases: on arrival it still hits the player
        // Each hit costs 200: after 27 s the loss is above 0 and a whole multiple of 200, and
        // doorS keeps the value set above.
        Run(27);
        Assert.Equal(4, ZombieControl1.doorS);
        Assert.True(scene.Player.hitpoints < 1000);
        Assert.Equal(0, (1000 - scene.Player.hitpoints) % 200);
        float hp = scene.Player.hitpoints;
        // Exactly one more 200 hit lands in these 3 s.
        Run(3);
        Assert.Equal(hp - 200, scene.Player.hitpoints);

        // A zombie starting at the closed other doorway leaves this one's attack going.
        Spawned(scene.ZombiePrefab, new Vector3(20, 0, -15));
        Run(3);
        // One more 200 hit in the next 3 s: hp - 400 counts one hit in each of the two windows.
        Assert.Equal(hp - 400, scene.Player.hitpoints);
        // The player steps away, then on: the chase follows to the new spot.
        scene.Player.transform.position = new Vector3(25, 0, 12);
        Run(3);
        scene.Player.transform.position = new Vector3(25, 0, 25);
        Run(1.5f);
        // Within 1.5 s of the second move the agent's destination is the new spot, so the chase
        // target follows the player.
        Assert.Equal(new Vector3(25, 0, 25), zombie.GetComponent<NavMeshAgent>().destination);
    }

    [Fact]
    public void ZombiesBetweenXMinusTenAndThirtyThreeTakeTheOtherDoorway()
    {
        MainScene scene = Room();
        // x = 20 lies inside the -10 to 33 range the test name gives, so the zombie takes group 2
        // and breaks planks 1 to 4 of that doorway in 9 s, while plank 5 stays put.
        ZombieControl1 zombie = Spawned(scene.ZombiePrefab, new Vector3(20, 0, -15)).GetComponent<ZombieControl1>();
        Run(9);
        Assert.Equal(2, zombie.zomgroup);
        Assert.True(Fallen(1) && Fallen(2) && Fallen(3) && Fallen(4));
        Assert.False(Fallen(5));
    }

    [Fact]
    public void HitsFlinchAndPayAndKillsPayMoreAndCount()
    {
        MainScene scene = Room();
        GameObject body = Spawned(scene.ZombiePrefab, new Vector3(42, 0, 20));
        // A short run lets the new body take at least one step before it is shot.
        Run(0.1f);
        // A 10 body hit that does not kill: money reads 200 and the bank 100, the hit animation
        // plays and the agent stops with speed 0 while it flinches.
        Hit(body, 10f);
        Assert.Equal(200, scene.Spawn.money);
        Assert.Equal(100, PlayerPrefs.GetInt("bank"));
        Assert.True(body.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("hit"));
        Assert.Equal(0, body.GetComponent<NavMeshAgent>().speed);
        // 2 s later the flinch is over and the agent moves again at 1.6.
        Run(2);
        Assert.Equal(1.6f, body.GetComponent<NavMeshAgent>().speed);

        // The 20 hit kills: money and bank each rise by 300 (200 to 500, 100 to 400), the kill
        // count becomes 1 and the dead flag is set; 5.1 s later the body is gone.
        Hit(body, 20f);
        Assert.Equal(500, scene.Spawn.money);
        Assert.Equal(400, PlayerPrefs.GetInt("bank"));
        Assert.Equal(1, scene.Player.zombies);
        Assert.True(body.GetComponent<Animator>().GetBool("dead"));
        Run(5.1f);
        Assert.True(body == null);

        GameObject headshot = Spawned(scene.ZombiePrefab, new Vector3(42, 0, 20));
        // A gravity-free crate one unit past the zombie along x takes the push from the head kill
        // below.
        GameObject crate = Obj("crate", new Vector3(43, 0, 20));
        MainScene.Box(crate, Vector3.zero, new Vector3(1, 1, 1));
        Rigidbody pushed = crate.AddComponent<Rigidbody>();
        pushed.useGravity = false;
        crate.SetActive(true);
        Run(0.1f);
        // The 10 head hit kills: money goes 500 to 1050 and the bank 400 to 1000; the body is
        // hidden, a "pieces" clone appears and the crate moves off in +x at 6 to 7.
        Hit(headshot.transform.GetChild(0).gameObject, 10f);
        Assert.Equal(1050, scene.Spawn.money);
        Assert.Equal(1000, PlayerPrefs.GetInt("bank"));
        Assert.Equal(2, scene.Player.zombies);
        Assert.False(headshot.activeSelf);
        Assert.NotNull(GameObject.Find("pieces(Clone)"));
        Assert.InRange(pushed.velocity.x, 6, 7);

        // A body hit after a head hit counts once.
        ZombieControl1 flagged = Spawned(scene.ZombiePrefab, new Vector3(42, 0, 20)).GetComponent<ZombieControl1>();
        Run(0.1f);
        float start = flagged.hitpoints;
        Hit(flagged.headzom, 1f);
        Hit(flagged.gameObject, 1f);
        // Two 1 hits, head then body, take 4 points in all.
        Assert.Equal(start - 4, flagged.hitpoints);
    }

    [Fact]
    public void SimpleZombieChasesAndHitsAndPaysTenAHitAndTwoHundredAKill()
    {
        MainScene scene = Room();
        GameObject z = Spawned(scene.SimplePrefab, new Vector3(25, 0, 12));
        // From (25, 0, 12) the simple zombie comes within 6 of the player start in 10 s and hits
        // at least once: 1000 down to 800 or less.
        Run(10);
        Assert.True(Vector3.Distance(z.transform.position, MainScene.PlayerStart) <= 6);
        Assert.True(scene.Player.hitpoints <= 800);
        float hp = scene.Player.hitpoints;
        // The player is moved far off, and no damage lands in the next 3 s.
        scene.Player.transform.position = new Vector3(-15, 0, 12);
        Run(3);
        Assert.Equal(hp, scene.Player.hitpoints);
        // A 10 hit pays 10 (money 100 to 110); the killing 100 hit pays 10 plus 200 (110 to 320),
        // as the test name gives.
        Hit(z, 10f);
        Assert.Equal(110, scene.Spawn.money);
        Hit(z, 100f);
        Assert.Equal(320, scene.Spawn.money);
        Assert.Equal(1, scene.Player.zombies);
        Hit(z.transform.GetChild(0).gameObject, 10f); // the fallen body's head: a hit, no second kill
        Assert.Equal(330, scene.Spawn.money);
        Assert.Equal(1, scene.Player.zombies);
        Run(5.1f);
        Assert.True(z == null);

        GameObject head = Spawned(scene.SimplePrefab, new Vector3(25, 0, 12)).transform.GetChild(0).gameObject;
        Run(0.1f);
        // A single 100 head hit on a fresh zombie raises money by 360, from 330 to 690.
        Hit(head, 100f);
        Assert.Equal(690, scene.Spawn.money);

        ZombieControlSimple flagged = Spawned(scene.SimplePrefab, new Vector3(25, 0, 12)).GetComponent<ZombieControlSimple>();
        Run(0.1f);
        Hit(flagged.headzom, 1f);
        Hit(flagged.gameObject, 1f);
        // Two 1 hits, head then body, leave 56 points.
        Assert.Equal(56, flagged.hitpoints);
    }

    [Fact]
    public void TutorialZombieBreaksTheDoorwayBeforeTheChase()
    {
        MainScene scene = Room();
        GameObject z = TutorialZombie(scene, new Vector3(42, 0, 20)).gameObject;
        Run(3);
        // After 3 s the agent heads for the fixed doorway point (36.2, 3, 12.6), and plank 5 is
        // already down.
        Assert.Equal(new Vector3(36.2f, 3, 12.6f), z.GetComponent<NavMeshAgent>().destination);
        Assert.True(Fallen(5));
        // A second zombie reaches the doorway after the first has broken it: each attacks once.
        TutorialZombie(scene, new Vector3(72, 0, 12));
        Run(8);
        Assert.True(Fallen(8));
        // Once plank 8 is down the destination switches to the player start.
        Assert.Equal(MainScene.PlayerStart, z.GetComponent<NavMeshAgent>().destination);
        Run(25);
        float hp = scene.Player.hitpoints;
        Run(3);
        // With both tutorial zombies at the player, 3 s costs 400, two hits of 200.
        Assert.Equal(hp - 400, scene.Player.hitpoints);
        // The player walks away: the hits stop.
        scene.Player.transform.position = new Vector3(-15, 0, 12);
        Run(3);
        Assert.Equal(hp - 400, scene.Player.hitpoints);
        // 40 on 30 points kills: money reads 310, the hit on the corpse adds only 10 and the count
        // stays 1.
        Hit(z, 40f);
        Assert.Equal(310, scene.Spawn.money);
        Hit(z, 40f); // the fallen body: a hit, no second kill
        Assert.Equal(320, scene.Spawn.money);
        Assert.Equal(1, scene.Player.zombies);

        ZombieControlTutorial flagged = TutorialZombie(scene, new Vector3(42, 0, 20));
        Run(0.1f);
        Hit(flagged.headzom, 1f);
        Hit(flagged.gameObject, 1f);
        Assert.Equal(26, flagged.hitpoints);
    }

    [Fact]
    public void FrameDrivenZombieDropsPlanksAsDoorStrengthFallsThenHurtsThePlayer()
    {
        MainScene scene = Room();
        ZombieControl3 zombie = Spawned(scene.FramePrefab, new Vector3(14, 0, -14)).GetComponent<ZombieControl3>();
        // 150 steps of dt = 1/30 s is 5 s of frames: plank 1 falls but plank 2 does not; 300 more
        // frames (10 s) bring down planks 2 to 4 with the player still untouched.
        for (int i = 0; i < 150; i++) EngineLoop.Step(dt);
        Assert.True(Fallen(1));
        Assert.False(Fallen(2));
        for (int i = 0; i < 300; i++) EngineLoop.Step(dt);
        Assert.True(Fallen(2) && Fallen(3) && Fallen(4));
        Assert.Equal(1000, scene.Player.hitpoints);
        Run(22);
        // 22 s later the player has taken at least one 200 hit but is still above 0.
        Assert.InRange(scene.Player.hitpoints, 1, 800);

        float start = zombie.hitpoints;
        Hit(zombie.headzom, 1f);
        // A step between the head hit and the body hit; together the two 1 hits still cost only 4
        // points.
        EngineLoop.Step(dt);
        Hit(zombie.gameObject, 1f);
        Assert.Equal(start - 4, zombie.hitpoints);
        Hit(zombie.gameObject, 5f);
        // After a 5 hit that leaves it alive and one more step, the attack flag is set.
        EngineLoop.Step(dt);
        Assert.True(zombie.GetComponent<Animator>().GetBool("attack"));
        int money = scene.Spawn.money;
        // The 1000 kill pays 110 by the end of the following second and sets the dead flag.
        Hit(zombie.gameObject, 1000f);
        Run(1);
        Assert.Equal(money + 110, scene.Spawn.money);
        Assert.True(zombie.GetComponent<Animator>().GetBool("dead"));
    }

    [Fact]
    public void ActiveNukeKillsFrameZombiesAndMenuZombies()
    {
        MainScene scene = Room();
        ZombieControl3 frame = Spawned(scene.FramePrefab, new Vector3(0, 0, 30)).GetComponent<ZombieControl3>();
        GameObject m = Spawned(scene.FramePrefab, new Vector3(0, 0, 32));
        // The frame script is replaced by menu1 before any step; its head is the first child and
        // its waypoint is the scene's "waypoint" object.
        Object.DestroyImmediate(m.GetComponent<ZombieControl3>());
        menu1 menu = m.AddComponent<menu1>();
        menu.headzom = m.transform.GetChild(0).gameObject;
        menu.waypoint1 = GameObject.Find("waypoint");
        Run(0.5f);
        Assert.True(frame.isAlive);
        // In 0.5 s the menu zombie moves less than 0.1 along z.
        Assert.InRange(m.transform.position.z, 32, 32.1f);
        float start = menu.hitpoints;
        Hit(menu.headzom, 1f);
        EngineLoop.Step(dt);
        Hit(m, 1f); // a body hit after a head hit counts once
        Assert.Equal(start - 4, menu.hitpoints);
        // The nuke object is shown and its nuke1 flag set: within 0.5 s the frame zombie is no
        // longer alive and the menu zombie's dead flag is set, with money at 320.
        scene.Spawn.nukk.SetActive(true);
        scene.Spawn.nukk.GetComponent<nuke>().nuke1 = true;
        Run(0.5f);
        Assert.False(frame.isAlive);
        Assert.True(m.GetComponent<Animator>().GetBool("dead"));
        Assert.Equal(320, scene.Spawn.money);
    }

    [Fact]
    public void SixBallHitsKillTheOldZombieAndTheDoorOpenZombieGoesForTheWeaponRoot()
    {
        MainScene scene = Room();
        // wood4 is destroyed before the zombie is spawned.
        Object.DestroyImmediate(GameObject.Find("wood4")); // the old zombie's door is down
        GameObject z = Spawned(scene.FramePrefab, new Vector3(10, 0, 15));
        Object.DestroyImmediate(z.GetComponent<ZombieControl3>());
        z.AddComponent<ZombieControl>().waypoint1 = Obj("oldwaypoint");
        Run(1.5f);
        // 1.5 s in, the old zombie has already hit the player once: 1000 down to 800.
        Assert.Equal(800, scene.Player.hitpoints);
        for (int i = 0; i < 6; i++)
        {
            // Each ball is placed 0.5 above the zombie, kept for one step and then destroyed, so
            // each counts as one touch; after five balls money is 100.
            GameObject ball = Obj("ball", z.transform.position + new Vector3(0, 0.5f, 0), "Ball");
            MainScene.Box(ball, Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f));
            ball.AddComponent<Rigidbody>().useGravity = false;
            ball.SetActive(true);
            EngineLoop.Step(dt);
            Object.DestroyImmediate(ball);
            if (i == 4) Assert.Equal(100, scene.Spawn.money);
        }
        // The sixth ball kills: money 200 and the dead flag set, with no further damage to the
        // player in the next 3 s.
        EngineLoop.Step(dt);
        Assert.Equal(200, scene.Spawn.money);
        Assert.True(z.GetComponent<Animator>().GetBool("dead"));
        Run(3);
        Assert.Equal(800, scene.Player.hitpoints);

        // With wood8 at its boarded spot the zombie breaks that doorway; once it is open, the weapon root.
        GameObject.Find("wood8").transform.position = new Vector3(34.9f, 2.54f, 12.82f);
        GameObject z2 = Spawned(scene.FramePrefab, new Vector3(40, 0, 12));
        Object.DestroyImmediate(z2.GetComponent<ZombieControl3>());
        ZombieControl2 second = z2.AddComponent<ZombieControl2>();
        second.waypoint1 = Obj("waypoint2");
        second.headzom = z2.transform.GetChild(0).gameObject;
        // 110 steps, about 3.7 s, are enough for plank 5 to fall.
        for (int i = 0; i < 110; i++) EngineLoop.Step(dt);
        Assert.True(Fallen(5));
        GameObject.Find("wood8").transform.position = MainScene.PlankRest[7];
        Run(0.5f);
        // With wood8 back at PlankRest[7], within 0.5 s the agent heads for the weapon root.
        Assert.Equal(scene.weaponroot.transform.position, z2.GetComponent<NavMeshAgent>().destination);
        Run(7);
        // By then this zombie has hit the player once more: 800 down to 600.
        Assert.Equal(600, scene.Player.hitpoints);
        Hit(second.headzom, 1f); // an earlier head hit: the body kill below pays as a body kill
        EngineLoop.Step(dt);
        Hit(z2, 100f);
        Run(0.5f);
        Hit(z2, 100f);
        Run(0.5f);
        // Two 100 body hits, each followed by 0.5 s, raise money from 200 to 300.
        Assert.Equal(300, scene.Spawn.money);
    }

    [Fact]
    public void TallEnemyChasesHitsEveryTwoSecondsLeavesBeyondTwelveAndPaysOnce()
    {
        MainScene scene = Room();
        // Set before the spawn: with Spawn.hitpoints at 100 the tall enemy's hp reads 70 after one
        // short run, to three decimals.
        scene.Spawn.hitpoints = 100;
        Tall tall = Spawned(scene.TallPrefab, new Vector3(40, 0, 12)).GetComponent<Tall>();
        Run(0.1f);
        Assert.Equal(70, tall.hp, 3);
        // Raised so the player outlasts the long chase and each drop can be measured.
        scene.Player.hitpoints = 10000;
        Hit(tall.gameObject, 10f); // a hit on the way in does not stop the chase
        Run(12);
        Assert.True(Vector3.Distance(tall.transform.position, MainScene.PlayerStart) <= 10.5f);
        float hp = scene.Player.hitpoints;
        Assert.True(hp < 10000);
        // In reach the tall enemy lands one 200 hit per 2 s.
        Run(2);
        Assert.Equal(hp - 200, scene.Player.hitpoints);

        scene.Player.transform.position = new Vector3(-15, 0, 12);
        // 0.6 s lets the move take effect; the next 2.5 s then cost nothing.
        Run(0.6f);
        hp = scene.Player.hitpoints;
        Run(2.5f);
        Assert.Equal(hp, scene.Player.hitpoints);
        Run(10); // back in reach: still one hit every 2 s
        hp = scene.Player.hitpoints;
        Run(2);
        Assert.Equal(hp - 200, scene.Player.hitpoints);

        // Two 100 hits: money 400 and bank 300, with the kill counted once.
        Hit(tall.gameObject, 100f);
        Hit(tall.gameObject, 100f);
        Assert.Equal(400, scene.Spawn.money);
        Assert.Equal(300, PlayerPrefs.GetInt("bank"));
        Assert.Equal(1, scene.Player.zombies);
        // 3.6 s after the kill the tall enemy is gone.
        Run(3.6f);
        Assert.True(tall == null);
    }

    [Fact]
    public void BossGrowsAtThreeHundredWalksToTheWeaponRootHitsSevenHundredAndPaysOnce()
    {
        MainScene scene = Room();
        GameObject boss = Spawned(scene.BossPrefab, new Vector3(10, 0, 40));
        Run(0.1f);
        scene.Player.hitpoints = 10000;
        // The boss reads 300 hitpoints after its first 0.1 s.
        Assert.Equal(300, boss.GetComponent<bosscript>().hitpoints);
        Run(12);
        Assert.True(scene.Player.hitpoints < 10000);
        // Each boss hit costs 700, so the loss after 12 s is a whole multiple of 700.
        Assert.Equal(0, (10000 - scene.Player.hitpoints) % 700);
        // The player steps back and the boss follows: still one hit every 2.9 s.
        scene.Player.transform.position += new Vector3(0, 0, -6);
        Run(10);
        float hp = scene.Player.hitpoints;
        Run(2.9f);
        Assert.Equal(hp - 700, scene.Player.hitpoints);
        // 300 damage on 300 hitpoints does not set the dead flag; after the two 1 hits the kill is
        // counted once, with money 2600 and bank 2500.
        Hit(boss, 300f);
        Assert.False(boss.GetComponent<Animator>().GetBool("dead"));
        Hit(boss, 1f);
        Hit(boss, 1f);
        Assert.Equal(2600, scene.Spawn.money);
        Assert.Equal(2500, PlayerPrefs.GetInt("bank"));
        Assert.Equal(1, scene.Player.zombies);
        Run(3.1f);
        Assert.True(boss == null);
    }

    [Fact]
    public void ShotAtTheBombHitsEveryZombieGirlIncludedAndHidesIt()
    {
        MainScene scene = Room();
        // With bosshitpoints at 6000, the boss reads 1000 right after the bomb shot.
        scene.Spawn.bosshitpoints = 6000;
        ZombieControl1 zombie = Spawned(scene.ZombiePrefab, new Vector3(42, 0, 20)).GetComponent<ZombieControl1>();
        bosscript boss = Spawned(scene.BossPrefab, new Vector3(10, 0, 40)).GetComponent<bosscript>();
        // An inactive object tagged "zombie2" with a Girl of 900 hp, activated once its fields are
        // set.
        GameObject girl = Obj("girl", new Vector3(0, 0, 0), "zombie2");
        girl.AddComponent<Girl>().hp = 900;
        girl.SetActive(true);
        scene.Spawn.nukk.SetActive(true);
        Run(0.1f);
        // A 20 hit on the nuke itself ends the ZombieControl1 at once; the girl is gone within 0.1
        // s, the count reaches 2, the nuke hides with nuke1 set and the "nukeexplosion" object is
        // active.
        Hit(scene.Spawn.nukk, 20);
        Assert.False(zombie.isAlive);
        Assert.Equal(1000, boss.hitpoints);
        Run(0.1f);
        Assert.True(girl == null);
        Assert.Equal(2, scene.Player.zombies);
        Assert.True(scene.Spawn.nukk.GetComponent<nuke>().nuke1);
        Assert.False(scene.Spawn.nukk.activeSelf);
        Assert.True(GameObject.Find("nukeexplosion").activeSelf);
    }
}
