/*
 * Builds the main game scene in code and keeps handles to the scripts and objects that a host
 * needs to drive and read it. Play first makes the progress object and runs one Step. It then
 * registers a builder for the "controller" scene and loads it, so the scene exists only after the
 * second Step. Fill creates every top-level object inactive through Root, which records it, and
 * wires fields between the game's scripts and the prefabs. At the end it activates the recorded
 * roots, except those that must start hidden. Enemy and Gun hold the setup shared by all enemy
 * prefabs and all guns, and NearestZombie and Look let a host aim the player's camera.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds in code the main game scene ("controller", the one spawn runs), with the game's
/// scripts joined as the scene joins them. Every object is built inactive, filled in, then activated.
/// </summary>
public class MainScene
{
    public spawn Spawn;
    public playercontroller Player;
    public weaponselector Selector;
    public movescript Mover;
    public GameObject FPCAM, weaponroot;
    /// <summary>
    /// Indexed by weapon slot: Fill sets slots 1 to 5 and leaves slot 0 null, which is why the loop
    /// that hands out the blood prefab skips nulls.
    /// </summary>
    public shootscript[] Guns = new shootscript[6];
    public GameObject ZombiePrefab, TallPrefab, BossPrefab, SimplePrefab, FramePrefab;
    public Text DeathText;
    /// <summary>
    /// Every object made by Root, in creation order; Fill activates whatever is still in this list
    /// at its end.
    /// </summary>
    readonly List<GameObject> roots = new List<GameObject>();

    public static readonly Vector3 PlayerStart = new Vector3(10, 0, 12);
    /// <summary>
    /// Rest positions of wood1..wood8 by index: the first four form a column at x near 12.7 beside
    /// the door at (12.6, 3, -12), and the last four form a column at x 34.9.
    /// </summary>
    public static readonly Vector3[] PlankRest =
    {
        new Vector3(12.6f, 9.1f, -11f), new Vector3(12.7f, 7.1f, -10.8f), new Vector3(12.7f, 5.1f, -10.6f), new Vector3(12.8f, 3.0f, -10.4f),
        new Vector3(34.9f, 7.5f, 13f), new Vector3(34.9f, 5.8f, 12.9f), new Vector3(34.9f, 4.1f, 12.86f), new Vector3(34.9f, 2.4f, 12.82f),
    };

    /// <summary>
    /// Creates a top-level object that is already inactive and records it in roots, so none of its
    /// scripts get Awake or OnEnable until Fill activates it after all fields are wired.
    /// </summary>
    GameObject Root(string name, Vector3 position, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.SetActive(false);
        go.transform.position = position;
        roots.Add(go);
        return go;
    }

    /// <summary>
    /// Children are left active, so each one becomes live exactly when its parent chain does; only
    /// Gun and newcam switch theirs off.
    /// </summary>
    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = localPosition;
        return go;
    }

    /// <summary>
    /// Returns the collider so callers can hand it to scripts; center and size are in go's local
    /// units.
    /// </summary>
    public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        return box;
    }

    static Text Label(GameObject go) { return go.AddComponent<Text>(); }

    /// <summary>An enemy prefab tagged zombie2 with the parts its script uses and a head child.</summary>
    static GameObject Enemy(string name, out GameObject head, out BoxCollider box)
    {
        // Made through EngineLoop.Prefab, so it stays outside the scene: no messages run and tag
        // searches skip it until a clone is made. Clones keep the zombie2 tag, which is how
        // NearestZombie finds all five kinds.
        GameObject p = EngineLoop.Prefab(name);
        p.tag = "zombie2";
        // The body box spans y 0 to 1.6 above the pivot, and the head box below spans y 1.6 to 2.0
        // around 1.8. Both share one root, so the engine's collision pass never pairs them with
        // each other.
        box = Box(p, new Vector3(0, 0.8f, 0), new Vector3(1, 1.6f, 1));
        p.AddComponent<NavMeshAgent>();
        p.AddComponent<Animator>().state = "zombie_walk";
        p.AddComponent<AudioSource>().clip = new AudioClip(2f);
        // FreezeAll makes the engine's physics step skip this body, so it neither falls nor
        // drifts, yet it still counts as a body for collision contacts.
        p.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        head = Child(p, "head", new Vector3(0, 1.8f, 0));
        Box(head, Vector3.zero, new Vector3(0.4f, 0.4f, 0.4f));
        head.AddComponent<head>();
        return p;
    }

    /// <summary>
    /// Builds one gun under weaponroot and wires its shootscript. The first clip added, fire,
    /// becomes the Animation default, and the shotgun2reloadlast clip is added to every gun alike.
    /// </summary>
    shootscript Gun(string name, string fire, string fire2, string reload)
    {
        GameObject g = Child(weaponroot, name, new Vector3(0.2f, -0.2f, 0.4f));
        g.SetActive(false); // the selector draws it; its Start runs then
        Animation anim = g.AddComponent<Animation>();
        anim.AddClip(fire, 0.25f);
        if (fire2 != null) anim.AddClip(fire2, 0.25f);
        anim.AddClip(reload, 1f);
        anim.AddClip("shotgun2reloadlast", 0.5f);
        g.AddComponent<AudioSource>();
        shootscript gun = g.AddComponent<shootscript>();
        gun.anim = anim;
        gun.FPCAM = FPCAM;
        gun.firetext = fire;
        // A gun with no second fire clip gets an empty name rather than null, and no second clip
        // is added to its Animation.
        gun.firetext2 = fire2 ?? "";
        gun.reloadtext = reload;
        gun.reloadlasttext = "shotgun2reloadlast";
        gun.fireAnimSpeed = 1;
        gun.fireclip = new AudioClip(0.2f);
        gun.reloadclip = new AudioClip(0.5f);
        gun.currentammo = 10;
        gun.ammo = 1000;
        return gun;
    }

    /// <summary>
    /// The menu scene's saved-progress objects give a new player the starting values, then the main scene loads.
    /// </summary>
    public static MainScene Play(float dt)
    {
        GameObject progress = new GameObject("gamedata");
        // Built inactive and activated only once both components are on, so they wake together;
        // the Step that follows runs their Start before the scene load.
        progress.SetActive(false);
        progress.AddComponent<gamedata>();
        progress.AddComponent<backup>();
        progress.SetActive(true);
        EngineLoop.Step(dt);
        MainScene scene = null;
        // The builder runs only when the load is carried out at the end of the next Step, so scene
        // stays null until then; the lambda keeps what Build returns.
        EngineLoop.RegisterScene("controller", () => scene = Build());
        UnityEngine.SceneManagement.SceneManager.LoadScene("controller");
        EngineLoop.Step(dt);
        return scene;
    }

    /// <summary>
    /// Builds the scene directly without a load; Play runs it as the registered builder.
    /// </summary>
    public static MainScene Build()
    {
        MainScene s = new MainScene();
        s.Fill();
        return s;
    }

    void Fill()
    {
        // Planks, doors and the hammer that rebuilds the wood1..wood4 doorway.
        for (int i = 0; i < 8; i++)
        {
            // i runs from 0 to 7, giving wood1 at PlankRest[0] through wood8 at PlankRest[7].
            GameObject wood = Root("wood" + (i + 1), PlankRest[i]);
            wood.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        }
        GameObject door2 = Root("Door2", new Vector3(-25, 3, 0));
        door2.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        door2.AddComponent<door2E>();
        GameObject doorE = Root("DoorE", new Vector3(4, 3, -14));
        doorE.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        doorE.AddComponent<doorE>();
        GameObject door = Root("door", new Vector3(12.6f, 3, -12));
        door.AddComponent<Animator>();
        door.AddComponent<door>();
        GameObject hammer10 = Root("hammer10", new Vector3(14, 1, -8));
        Box(hammer10, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
        hammer10.AddComponent<hammer1>();

        // The HUD the scripts look up by name.
        Root("damtex", Vector3.zero).AddComponent<RawImage>();
        Label(Root("ammotex", Vector3.zero));
        Root("ammunition", new Vector3(20, 1, 20));
        GameObject platform = Root("Platform", Vector3.zero);
        platform.AddComponent<platformscript>();
        // Declared so that platformscript's writes to kills are accepted; a write to a leaderboard
        // that was not declared comes back as an error message.
        Oculus.Platform.Leaderboards.Declare("kills");
        Oculus.Platform.Leaderboards.Declare("test10");
        Root("MainCamera", new Vector3(10, 5.4f, 15), "MainCamera");
        GameObject waypoint = Root("waypoint", Vector3.zero);

        // The player: body, camera, the weapon root with the five guns, and the death screens.
        GameObject pc = Root("playerController", PlayerStart, "Player");
        Box(pc, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
        FPCAM = Child(pc, "FPCAM", new Vector3(0, 1.75f, 0));
        FPCAM.AddComponent<Camera>();
        FPCAM.AddComponent<LineRenderer>();
        weaponroot = Child(FPCAM, "weaponroot", Vector3.zero);
        Guns[1] = Gun("pistol", "pistol2fire", null, "pistol2reload");
        Guns[2] = Gun("smgun", "smgfire", null, "smgreload");
        Guns[3] = Gun("pistol3", "pistol3fire1", "pistol3fire2", "pistol3reload");
        Guns[4] = Gun("shotgun", "shotgun2fire", null, "shotgun2reloadonce");
        Guns[5] = Gun("HMG", "HMGfire", null, "HMGreload");
        Selector = pc.AddComponent<weaponselector>();
        setweapons sw = pc.AddComponent<setweapons>();
        sw.player = pc;
        sw.pistol = Guns[1].gameObject;
        sw.smg = Guns[2].gameObject;
        sw.pistol3 = Guns[3].gameObject;
        sw.shotgun = Guns[4].gameObject;
        sw.HMG = Guns[5].gameObject;
        Mover = pc.AddComponent<movescript>();
        Mover.speed = 4;
        // All three camera fields point at the same FPCAM object.
        Mover.FPCAM = Mover.oldfp = Mover.newfp = FPCAM;
        pc.AddComponent<playerrotate>();
        Player = pc.AddComponent<playercontroller>();
        Player.myAudioSource = pc.AddComponent<AudioSource>();
        Player.hurtsounds = new[] { new AudioClip(0.5f), new AudioClip(0.5f), new AudioClip(0.5f) };
        Player.newcam = Child(pc, "newcam", Vector3.zero);
        // newcam is a child, not a root, so it stays off after Fill whatever its parent does.
        Player.newcam.SetActive(false);
        Player.oldcam = FPCAM;
        // MMOLD and MMNEW are roots yet stay inactive after Fill, since they are taken out of
        // roots at the end; Program ends its run once MMOLD becomes active.
        Player.MMOLD = Root("MMOLD", Vector3.zero);
        Player.MMNEW = Root("MMNEW", Vector3.zero);
        Player.dtextold = DeathText = Label(Player.MMOLD);
        Player.dtexnew = Label(Player.MMNEW);
        Player.text2 = Label(Root("text2", Vector3.zero));
        Player.resurrection = Root("resurrection", Vector3.zero);
        Player.explosion = Root("explosion", Vector3.zero);

        // Prefabs the spawner and the enemies create.
        GameObject blood = EngineLoop.Prefab("impactblood");
        // A blood clone carries waitAndDestroy with waitTime 1, and every gun shares this one
        // prefab.
        blood.AddComponent<waitAndDestroy>().waitTime = 1;
        foreach (shootscript gun in Guns) if (gun != null) gun.impactblood = blood;
        GameObject pieces = EngineLoop.Prefab("pieces");
        Box(pieces, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
        // Unlike the enemies, pieces has an unconstrained Rigidbody, so its clones fall under
        // gravity in the physics step.
        pieces.AddComponent<Rigidbody>();
        pieces.AddComponent<killself>();

        // head and box are reused as out variables for each enemy; the values set here belong to
        // ZombiePrefab, and each later Enemy call overwrites them.
        ZombiePrefab = Enemy("zombie2", out GameObject head, out BoxCollider box);
        ZombieControl1 z1 = ZombiePrefab.AddComponent<ZombieControl1>();
        z1.headzom = head;
        z1.box = box;
        z1.spawnobject1 = pieces;
        z1.attackd = 3;
        FramePrefab = Enemy("zombie", out head, out box);
        ZombieControl3 z3 = FramePrefab.AddComponent<ZombieControl3>();
        z3.headzom = head;
        z3.box = box;
        z3.spawnobject1 = pieces;
        z3.waypoint1 = waypoint;
        SimplePrefab = Enemy("zombie4", out head, out box);
        ZombieControlSimple zs = SimplePrefab.AddComponent<ZombieControlSimple>();
        zs.headzom = head;
        zs.box = box;
        zs.spawnobject1 = pieces;
        zs.hitpoints = 60;
        TallPrefab = Enemy("tallzombie", out head, out box);
        // The tall enemy's head and box are not passed to its script.
        TallPrefab.AddComponent<Tall>();
        BossPrefab = Enemy("zombie3", out head, out box);
        BossPrefab.AddComponent<bosscript>().box = box;

        // The spawner and the objects it unlocks.
        GameObject so = Root("SpawnObject", Vector3.zero);
        Spawn = so.AddComponent<spawn>();
        Spawn.zombie2 = ZombiePrefab;
        Spawn.zombie = FramePrefab;
        Spawn.zombie4 = SimplePrefab;
        Spawn.tallzombie = TallPrefab;
        Spawn.zombie3 = BossPrefab;
        Spawn.bosshitpoints = 300;
        // pistolsign stays in roots and is activated, while the other unlockables below are held
        // back.
        Spawn.pistol = Root("pistolsign", new Vector3(0, 1, 30));
        Spawn.smg = Root("smg", new Vector3(-2, 1, 30));
        Spawn.shotty = Root("shotty", new Vector3(-4, 1, 30));
        // The unlockables' boxes take part in raycasts and contacts only once their objects are
        // active, since the engine collects colliders from active objects alone.
        Box(Spawn.shotty, Vector3.zero, new Vector3(1, 1, 0.2f));
        Spawn.shotty.AddComponent<shot>().cost = 5000;
        Spawn.MGun = Root("MGun", new Vector3(-6, 1, 30));
        Box(Spawn.MGun, Vector3.zero, new Vector3(1, 1, 0.2f));
        Spawn.MGun.AddComponent<gunm>().cost = 8000;
        Spawn.akimbo = Root("akimbo", new Vector3(-8, 1, 30));
        Box(Spawn.akimbo, Vector3.zero, new Vector3(1, 1, 0.2f));
        Spawn.akimbo.AddComponent<akimbo>().cost = 1000;
        Spawn.nukk = Root("nuk", new Vector3(10, 1, 25));
        Box(Spawn.nukk, Vector3.zero, new Vector3(1, 1, 1));
        Spawn.nukk.AddComponent<nuke>().explosion = Root("nukeexplosion", Vector3.zero);
        Spawn.nuktext = Root("nuktext", Vector3.zero);
        Spawn.levelup = so.AddComponent<AudioSource>();
        Spawn.background = Root("background", Vector3.zero).AddComponent<AudioSource>();
        Spawn.text1 = Label(Root("leveltext", Vector3.zero));
        Spawn.moneytext = Label(Root("moneytext", Vector3.zero));
        Spawn.mtext = Root("mtext", Vector3.zero);
        Spawn.mtext.AddComponent<TextMesh>();

        // These roots stay inactive after Fill: the spawner's unlockables and the player's death
        // screens, resurrection and explosion objects. The nukeexplosion object is not in the
        // list, so it is activated.
        foreach (GameObject go in new[] { Spawn.akimbo, Spawn.nukk, Spawn.nuktext, Spawn.smg, Spawn.shotty, Spawn.MGun, Player.MMOLD, Player.MMNEW, Player.resurrection, Player.explosion })
            roots.Remove(go);
        // Activation comes last, after every field is wired, so each script's Awake and OnEnable
        // already see their references.
        foreach (GameObject go in roots) go.SetActive(true);
    }

    /// <summary>The host turns the player's view toward a point, as the headset would.</summary>
    public void Look(Vector3 target) { FPCAM.transform.LookAt(target); }

    /// <summary>The nearest live zombie2-tagged enemy, or null.</summary>
    public GameObject NearestZombie()
    {
        GameObject best = null;
        // Only scene objects can match, never the enemy prefabs. Distance is measured from the
        // camera rather than the body, a tie keeps the first found, and no match returns null.
        foreach (GameObject z in GameObject.FindGameObjectsWithTag("zombie2"))
            if (best == null || Vector3.Distance(z.transform.position, FPCAM.transform.position) < Vector3.Distance(best.transform.position, FPCAM.transform.position))
                best = z;
        return best;
    }
}
