/*
 * Drives the tutorial scripts through simulated time, hits and collisions, and checks what each
 * one shows, hides, spawns, destroys or loads. Each test wires its scene by hand and switches
 * objects on with SetActive(true) only after their fields are set, so a script's start-up already
 * sees its references. Run and EngineLoop.Step advance time, and Hit delivers a hit to an object.
 * Assertions inside a test are cumulative in time, so the length and order of each Run decide
 * which stage is checked. Shared statics such as checkcontroller.Rcontroller, MainScene.PlankRest
 * and EngineLoop.ActiveScene carry state into the scripts.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : GameTest
{
    /// <summary>
    /// Builds a named object at the given position and switches it on at once, for scene pieces the
    /// scripts look up or toggle but that carry no components of their own.
    /// </summary>
    static GameObject Active(string name, Vector3 at = default)
    {
        GameObject go = Obj(name, at);
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Places four planks, wood1 to wood4, at the MainScene.PlankRest positions and activates them
    /// before the hammer10 object with its hammert component is switched on.
    /// </summary>
    static hammert TutorialHammer()
    {
        for (int i = 0; i < 4; i++)
        {
            GameObject wood = Obj("wood" + (i + 1), MainScene.PlankRest[i]);
            // Freezing every axis keeps each plank at its rest position instead of letting physics
            // move it during the test.
            wood.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            wood.SetActive(true);
        }
        GameObject h = Obj("hammer10");
        hammert hammer = h.AddComponent<hammert>();
        h.SetActive(true);
        return hammer;
    }

    /// <summary>
    /// Walks the first tutorial: a countdown, a hit that leaves zombie1 off, the Tutorial object
    /// removed and the animator flag set, then a second hit that starts the staged zombie and shoot
    /// prompts ending with HMG2 after a hammer hit.
    /// </summary>
    [Fact]
    public void TutorialCountsDownThenShotsKillsAndTheRebuildLeadOn()
    {
        hammert hammer = TutorialHammer();
        Active("WorldWar_zombiet");
        Active("Tutorial");
        GameObject go = Obj("target");
        go.AddComponent<BoxCollider>();
        go.AddComponent<Animator>();
        tutorial t = go.AddComponent<tutorial>();
        t.countdown = Obj("countdown");
        t.countdown.AddComponent<TextMesh>();
        t.countdown.SetActive(true);
        t.shoottext = Obj("shoottext");
        t.zombie1 = Obj("zombie1");
        t.zombie2 = Obj("zombie2");
        t.zombie3 = Obj("zombie3");
        t.shoot2 = Obj("shoot2");
        t.shoot3 = Obj("shoot3");
        t.shoot4 = Obj("shoot4");
        t.shoot5 = Obj("shoot5");
        t.HMG2 = Obj("HMG2");
        go.SetActive(true);
        // The countdown reads 3 at 0.1 s and 2 one second later, so it steps once per second.
        Run(0.1f);
        Assert.Equal("3", t.countdown.GetComponent<TextMesh>().text);
        Run(1);
        Assert.Equal("2", t.countdown.GetComponent<TextMesh>().text);
        Hit(go, 1f);
        Assert.False(t.zombie1.activeSelf);
        Run(2);
        Assert.Null(GameObject.Find("Tutorial"));
        Assert.True(go.GetComponent<Animator>().GetBool("tutorial"));
        Run(1);
        Assert.True(t.shoottext.activeSelf);

        // The second hit, made while shoottext shows, removes WorldWar_zombiet, disables the
        // target's collider and brings in zombie1 with the shoot2 prompt.
        Hit(go, 1f);
        Assert.Null(GameObject.Find("WorldWar_zombiet"));
        Assert.False(go.GetComponent<BoxCollider>().enabled);
        Assert.False(t.shoottext.activeSelf);
        Assert.True(t.zombie1.activeSelf && t.shoot2.activeSelf);
        // Each prompt advances only once its stage's zombies are destroyed: zombie1 leads to
        // zombie2, zombie3 and shoot3, and those two lead to shoot4.
        Object.Destroy(t.zombie1);
        Run(0.1f);
        Assert.True(t.zombie2.activeSelf && t.zombie3.activeSelf && t.shoot3.activeSelf);
        Assert.False(t.shoot2.activeSelf);
        Object.Destroy(t.zombie2);
        Object.Destroy(t.zombie3);
        Run(0.1f);
        Assert.True(t.shoot4.activeSelf);
        Assert.False(t.shoot3.activeSelf);
        // The last stage waits on a hit to the hammer rather than to the target.
        Hit(hammer.gameObject, 1f);
        Run(0.1f);
        Assert.True(t.shoot5.activeSelf && t.HMG2.activeSelf);
        Assert.False(t.shoot4.activeSelf);
    }

    /// <summary>
    /// Follows the timed text sequence of newtutorial with a controller reported, through the
    /// hammer and ammo showing and hiding and the zombie phase, to a load of the controller scene.
    /// </summary>
    [Fact]
    public void NewTutorialShowsTimedTextsThenLoadsTheGame()
    {
        // Setting this static flag selects the "Controller Found!" line, in contrast to the next
        // test, which gets the touchpad text instead.
        checkcontroller.Rcontroller = true;
        GameObject pc = Obj("playerController");
        weaponselector selector = pc.AddComponent<weaponselector>();
        pc.SetActive(true);
        GameObject go = Obj("newtutorial");
        newtutorial nt = go.AddComponent<newtutorial>();
        nt.t = go.AddComponent<Text>();
        nt.hammer = Obj("hammer");
        nt.ammo = Obj("ammo");
        nt.zombie = Obj("zombie");
        go.SetActive(true);
        // Checkpoints are cumulative: the dots show at 4.1 s, the controller line at 5.1 s and the
        // recalibrate hint at 8.1 s.
        Run(4.1f);
        Assert.Equal("....", nt.t.text);
        Run(1);
        Assert.Equal("....Controller Found!", nt.t.text);
        Run(3);
        Assert.StartsWith("To recalibrate", nt.t.text);
        Run(15);
        // Hammer and ammo are on at 23.1 s and the hammer is off again by 40.1 s.
        Assert.True(nt.hammer.activeSelf && nt.ammo.activeSelf);
        Run(17);
        Assert.False(nt.hammer.activeSelf);
        Run(2);
        // By 42.1 s the zombie is shown, weapon 5 is selected and the object has been moved down
        // to y = -10.
        Assert.True(nt.zombie.activeSelf);
        Assert.Equal(5, selector.currentWeapon);
        Assert.Equal(-10, go.transform.position.y);
        // The scene load is timed: still none at 51.6 s, the controller scene by 52.6 s.
        Run(9.5f);
        Assert.Equal("", EngineLoop.ActiveScene);
        Run(1);
        Assert.Equal("controller", EngineLoop.ActiveScene);
    }

    /// <summary>
    /// Leaving checkcontroller.Rcontroller unset, the text asks for a touchpad tap by 8.1 s.
    /// </summary>
    [Fact]
    public void NewTutorialWithoutAControllerSaysSo()
    {
        GameObject go = Obj("newtutorial");
        newtutorial nt = go.AddComponent<newtutorial>();
        nt.t = go.AddComponent<Text>();
        go.SetActive(true);
        Run(8.1f);
        Assert.StartsWith("Tap the touchpad", nt.t.text);
    }

    /// <summary>
    /// Checks that the waves are released in frame steps after a hit and that the scene load waits
    /// until no active object tagged "end" is left.
    /// </summary>
    [Fact]
    public void EndTutorialReleasesWavesTenFramesApartAndEndsWhenNoEndIsLeft()
    {
        GameObject go = Obj("end");
        endtutorial end = go.AddComponent<endtutorial>();
        // The third argument of Obj is the tag, so only the first two waves carry the "end" tag.
        end.zombies = Obj("w0", default, "end");
        end.zombies1 = Obj("w1", default, "end");
        end.zombies2 = Obj("w2");
        end.zombies3 = Obj("w3");
        end.zombies4 = Obj("w4");
        end.zombies5 = Obj("w5");
        end.zombies6 = Obj("w6");
        end.zombies7 = Obj("w7");
        go.SetActive(true);
        end.zombies.SetActive(true);
        // Activating the script turns the first wave off again, so it stays hidden until the
        // trigger hit.
        Run(0.1f);
        Assert.False(end.zombies.activeSelf);
        Hit(go, 1f);
        // The hit shows wave 0 and wave 6 at once.
        Assert.True(end.zombies.activeSelf && end.zombies6.activeSelf);
        // zombies1 comes on exactly on the tenth frame after the hit, not the ninth.
        for (int i = 0; i < 9; i++) EngineLoop.Step(dt);
        Assert.False(end.zombies1.activeSelf);
        EngineLoop.Step(dt);
        Assert.True(end.zombies1.activeSelf);
        // Fifty more frames release everything up to zombies7, yet the scene stays unloaded while
        // the end-tagged waves are still active.
        for (int i = 0; i < 50; i++) EngineLoop.Step(dt);
        Assert.True(end.zombies7.activeSelf);
        Assert.Equal("", EngineLoop.ActiveScene);
        // Deactivating one wave and untagging the other leaves nothing tagged "end", and the next
        // frame loads the controller scene.
        end.zombies1.SetActive(false);
        end.zombies.tag = "Untagged";
        EngineLoop.Step(dt);
        Assert.Equal("controller", EngineLoop.ActiveScene);
    }

    /// <summary>
    /// Builds a body with one child named arm at local (0.5, 1, 0), the pose the ragdoll tests
    /// compare against their clone's first child.
    /// </summary>
    static GameObject Posed(string name, Vector3 at, string tag = "Untagged")
    {
        GameObject body = Obj(name, at, tag);
        GameObject arm = new GameObject("arm");
        arm.transform.parent = body.transform;
        arm.transform.localPosition = new Vector3(0.5f, 1, 0);
        return body;
    }

    /// <summary>
    /// Covers the girl encounter: the player crossing past z = 49 wakes her, she walks up to the
    /// player, and a bat touching her swaps her for a posed ragdoll, spawns warz and later lets
    /// room2 appear.
    /// </summary>
    [Fact]
    public void PlayerPastZ49WakesTheGirlAndABatHitMakesARagdollAndTheSecondWave()
    {
        GameObject pc = Obj("playerController", new Vector3(60, 0, 40), "Player");
        weaponselector selector = pc.AddComponent<weaponselector>();
        MainScene.Box(pc, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
        pc.SetActive(true);
        GameObject rag = EngineLoop.Prefab("ragdoll");
        new GameObject("arm").transform.parent = rag.transform;
        GameObject warz = EngineLoop.Prefab("warz");
        GameObject room2 = Obj("room2");
        GameObject gs = Obj("gamescript");
        gamescript game = gs.AddComponent<gamescript>();
        game.PC = pc;
        game.warz = warz;
        game.room2 = room2;
        GameObject girl = Posed("girl", new Vector3(60, 0, 55));
        MainScene.Box(girl, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
        girl.AddComponent<Animator>();
        girl.AddComponent<NavMeshAgent>().speed = 0;
        ZCv2 zc = girl.AddComponent<ZCv2>();
        zc.PC = pc;
        zc.PlayerController = pc;
        zc.gamescript = gs;
        zc.COLID = girl.GetComponent<BoxCollider>();
        // Her collider starts disabled so the test can show that standing turns it on.
        zc.COLID.enabled = false;
        zc.ragdoll = rag;
        game.girlz = girl;
        girl.SetActive(true);
        gs.SetActive(true);
        // After 3 s weapon 6 is selected while the player at z = 40 has not yet woken the girl.
        Run(3);
        Assert.Equal(6, selector.currentWeapon);
        Assert.False(girl.GetComponent<Animator>().GetBool("Stand"));
        // Moving to z = 50 makes her stand and enables her collider within 2.1 s.
        pc.transform.position = new Vector3(60, 0, 50);
        Run(2.1f);
        Assert.True(girl.GetComponent<Animator>().GetBool("Stand"));
        Assert.True(zc.COLID.enabled);
        Run(12);
        // After 12 more seconds she is within 2.5 units of the player.
        Assert.True(Vector3.Distance(girl.transform.position, pc.transform.position) < 2.5f);

        // The bat overlaps her body with gravity off, so it touches her collider on the very next
        // step.
        GameObject bat = Obj("bat", girl.transform.position + new Vector3(0, 1, 0));
        MainScene.Box(bat, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f));
        bat.AddComponent<Rigidbody>().useGravity = false;
        bat.SetActive(true);
        EngineLoop.Step(dt);
        Assert.False(girl.activeSelf);
        GameObject clone = GameObject.Find("ragdoll(Clone)");
        // The ragdoll clone's child takes the arm's local position (0.5, 1, 0) from the girl's
        // pose.
        Assert.Equal(new Vector3(0.5f, 1, 0), clone.transform.GetChild(0).localPosition);
        Assert.NotNull(GameObject.Find("warz(Clone)"));
        // The warz clone appears at a fixed position rather than at the girl's.
        Assert.Equal(new Vector3(69.86f, 4.39f, 54.66f), GameObject.Find("warz(Clone)").transform.position);
        Assert.False(room2.activeSelf);
        // room2 stays hidden until the player moves on to z = 57.
        pc.transform.position = new Vector3(60, 0, 57);
        Run(0.6f);
        Assert.True(room2.activeSelf);
    }

    /// <summary>
    /// A ZCv2 placed 1.5 units from the player bites once follow() runs: the bite flag is set and
    /// the agent's speed drops to 0.
    /// </summary>
    [Fact]
    public void ZCv2BitesThePlayerWithinTwoUnits()
    {
        GameObject pc = Obj("pc", new Vector3(0, 0, 0), "Player");
        pc.AddComponent<playerrotate>();
        pc.SetActive(true);
        GameObject head = Obj("girl", new Vector3(0, 0, 1.5f));
        head.AddComponent<Animator>();
        head.AddComponent<NavMeshAgent>();
        ZCv2 zc = head.AddComponent<ZCv2>();
        zc.PC = pc;
        zc.PlayerController = pc;
        zc.COLID = head.AddComponent<BoxCollider>();
        head.SetActive(true);
        // Letting a frame pass first means the component has started before follow() is called.
        Run(0.1f);
        zc.follow();
        Run(0.1f);
        Assert.True(head.GetComponent<Animator>().GetBool("bite"));
        Assert.Equal(0, head.GetComponent<NavMeshAgent>().speed);
    }

    [Fact]
    public void GirlScoutsCrawlBiteAndTurnIntoPosedRagdolls()
    {
        GameObject pc = Obj("pc", new Vector3(76, 0, 60));
        pc.SetActive(true);
        GameObject victim = Obj("victim", new Vector3(76, 0, 64));
        victim.SetActive(true);
        GameObject rag = EngineLoop.Prefab("RAG");
        new GameObject("arm").transform.parent = rag.transform;

        GameObject scout = Posed("girlscout1", new Vector3(76, 0, 70));
        MainScene.Box(scout, new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1));
        scout.AddComponent<Animator>();
        scout.AddComponent<NavMeshAgent>();
        girlscout1 g1 = scout.AddComponent<girlscout1>();
        g1.PC = pc;
        g1.victim = victim;
        g1.RAG = rag;
        scout.SetActive(true);
        Run(0.1f);
        // After 0.1 s the first scout's agent is heading for (76, 5, 73).
        Assert.Equal(new Vector3(76, 5, 73), scout.GetComponent<NavMeshAgent>().destination);
        // An object named Shae overlapping the scout makes it crawl on the next step, and it bites
        // and stops 3 s later.
        GameObject shae = Obj("Shae", scout.transform.position);
        MainScene.Box(shae, Vector3.zero, new Vector3(1, 1, 1));
        shae.AddComponent<Rigidbody>().useGravity = false;
        shae.SetActive(true);
        EngineLoop.Step(dt);
        Assert.True(scout.GetComponent<Animator>().GetBool("crawl"));
        Run(3);
        Assert.True(scout.GetComponent<Animator>().GetBool("bite"));
        Assert.Equal(0, scout.GetComponent<NavMeshAgent>().speed);
        // The child is moved just before the hit, so the ragdoll is shown to copy the current pose
        // and not the one it was built with.
        scout.transform.GetChild(0).localPosition = new Vector3(0.3f, 0.2f, 0.1f);
        Hit(scout, 1f);
        Assert.False(scout.activeSelf);
        Assert.Equal(new Vector3(0.3f, 0.2f, 0.1f), GameObject.Find("RAG(Clone)").transform.GetChild(0).localPosition);
        // The scout that was swapped for a ragdoll is destroyed within 5.1 s.
        Run(5.1f);
        Assert.True(scout == null);

        GameObject scout2 = Posed("girlscout2", new Vector3(76, 0, 70));
        Animator pose = scout2.AddComponent<Animator>();
        scout2.AddComponent<NavMeshAgent>();
        girlscout2 g2 = scout2.AddComponent<girlscout2>();
        g2.PC = pc;
        g2.RAG = rag;
        scout2.SetActive(true);
        Run(1);
        // girlscout2 stays in place for its first second; the test then sets the animator state to
        // zombie_walk before expecting the attack.
        Assert.Equal(new Vector3(76, 0, 70), scout2.transform.position);
        pose.state = "zombie_walk";
        Run(5);
        Assert.Equal(1, scout2.GetComponent<Animator>().GetInteger("Attack"));
        Assert.Equal(0, scout2.GetComponent<NavMeshAgent>().speed);
        for (int i = 0; i < 4; i++) // the player walks off: it follows and attacks again each time
        {
            // Each 5-unit step back drops Attack to 0 within 1 s, and it returns to 1 within 5
            // more seconds.
            pc.transform.position += new Vector3(0, 0, -5);
            Run(1);
            Assert.Equal(0, scout2.GetComponent<Animator>().GetInteger("Attack"));
            Run(5);
            Assert.Equal(1, scout2.GetComponent<Animator>().GetInteger("Attack"));
        }
        Hit(scout2, 1f);
        Assert.False(scout2.activeSelf);
    }

    [Fact]
    public void TheVictimTripsDropsThePistolAndThePlayerNearItTakesIt()
    {
        GameObject pc = Obj("pc", new Vector3(0, 0, 0));
        weaponselector selector = pc.AddComponent<weaponselector>();
        pc.SetActive(true);
        GameObject v = Obj("victim", new Vector3(0, 0, 3));
        MainScene.Box(v, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
        v.AddComponent<Animator>();
        v.AddComponent<NavMeshAgent>();
        victim1 victim = v.AddComponent<victim1>();
        victim.PC = pc;
        GameObject pistol = new GameObject("pistol");
        pistol.transform.parent = v.transform;
        pistol.transform.localPosition = new Vector3(0.5f, 1, 0);
        MainScene.Box(pistol, Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f));
        Rigidbody gun = pistol.AddComponent<Rigidbody>();
        gun.constraints = RigidbodyConstraints.FreezeAll;
        victim.pistol = pistol;
        v.SetActive(true);
        EngineLoop.Step(dt);
        // An object named girlscout1 dropped onto the victim makes it trip, stop and unparent the
        // pistol in that same step.
        GameObject scout = Obj("girlscout1", v.transform.position + new Vector3(0, 1, 0));
        MainScene.Box(scout, Vector3.zero, new Vector3(1, 1, 1));
        scout.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        scout.SetActive(true);
        EngineLoop.Step(dt);
        Assert.True(v.GetComponent<Animator>().GetBool("trip"));
        Assert.Equal(0, v.GetComponent<NavMeshAgent>().speed);
        Assert.Null(pistol.transform.parent);
        // Within 0.1 s the pistol, lying near the player at the origin, is destroyed and weapon 1
        // is selected.
        Run(0.1f);
        Assert.True(pistol == null);
        Assert.Equal(1, selector.currentWeapon);
    }

    [Fact]
    public void LightsFlickerThenTheGirlIsDestroyedAndAHeadShotHidesTheHeadOverTwentyHp()
    {
        GameObject go = Obj("scary");
        scarylight s = go.AddComponent<scarylight>();
        s.light = Active("light");
        s.light2 = Active("light2");
        s.girl = Obj("girl");
        go.SetActive(true);
        // The girl is on by 2.6 s and destroyed by 3.6 s, with the scary object inactive by then.
        Run(2.6f);
        Assert.True(s.girl.activeSelf);
        Run(1);
        Assert.True(s.girl == null);
        Assert.False(go.activeSelf);

        GameObject girl = Obj("Girl");
        Girl g = girl.AddComponent<Girl>();
        // With hp 21, above twenty, the head hit sets hs, shrinks the skull to zero scale and
        // spawns blood.
        g.hp = 21;
        girl.SetActive(true);
        GameObject head = Obj("head");
        headshot hs = head.AddComponent<headshot>();
        hs.Girl = girl;
        hs.head = Active("skull");
        hs.impactblood = EngineLoop.Prefab("blood");
        head.SetActive(true);
        Hit(head, 1f);
        Assert.True(hs.hs);
        Assert.Equal(new Vector3(0, 0, 0), hs.head.transform.localScale);
        Assert.NotNull(GameObject.Find("blood(Clone)"));
        hs.head.transform.localScale = new Vector3(1, 1, 1);
        // At exactly 20 hp a hit leaves the restored scale alone, so the threshold is strictly
        // above 20.
        g.hp = 20;
        Hit(head, 1f);
        Assert.Equal(new Vector3(1, 1, 1), hs.head.transform.localScale);
    }
}
