/*
 * Checks small utility components one at a time: frame-rate labels, a fly camera, a rigidbody
 * mover and tilt window, the VR device manager and camera UI, camera rig switching, light flicker,
 * impact sounds, gaze highlight, timers and collision reactions. Each test wires objects, feeds
 * input through the Input and OVRInput hooks, advances time with Run or EngineLoop.Step and
 * asserts on the visible outcome. Timed assertions are cumulative, so the order and length of each
 * Run decide which state is checked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.VR;
using VRStandardAssets.Utils;
using Xunit;

public class UtilityTests : GameTest
{
    /// <summary>
    /// Adds the component and then activates the object, for cases where no fields need setting
    /// before the component starts.
    /// </summary>
    static T With<T>(GameObject go) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        go.SetActive(true);
        return c;
    }

    [Fact]
    public void FpsCountersShowTheRateAndFToggles()
    {
        GameObject go = Obj("fps");
        Text text = go.AddComponent<Text>();
        TextFPSCounter counter = With<TextFPSCounter>(go);
        QualitySettings.level = 2;
        Run(1);
        // The label stays empty until F is pressed.
        Assert.Equal("", text.text);
        Input.PressKey(KeyCode.F);
        Run(0.6f);
        // F2 formatting gives "30.00 FPS", and the trailing 2 matches the quality level set above.
        Assert.Equal(string.Format("{0:F2} FPS", 30f) + "2", text.text);
        Assert.Equal(Color.red, text.color);

        GameObject vr = Obj("vrfps");
        Text vrText = vr.AddComponent<Text>();
        With<VRFPSCounter>(vr);
        EngineLoop.Step(dt);
        // On its first step the VR counter reads 299 or 300, then settles at 30 after 3 s, and F
        // hides its label.
        Assert.InRange(int.Parse(vrText.text.Split(" ")[0]), 299, 300);
        Run(3);
        Assert.Equal("30 fps", vrText.text);
        Input.PressKey(KeyCode.F);
        EngineLoop.Step(dt);
        Assert.False(vrText.enabled);

        GameObject mesh = Obj("mesh");
        // 36 triangle indices make 12 triangles, since each triangle takes three.
        mesh.AddComponent<MeshFilter>().mesh.triangles = new int[36];
        mesh.SetActive(true);
        GameObject tc = Obj("tcount");
        TCount count = tc.AddComponent<TCount>();
        count.polycount = mesh;
        tc.SetActive(true);
        EngineLoop.Step(dt);
        Assert.Equal(12, count.tcount);
    }

    [Fact]
    public void FlyCameraLooksWithPitchClampedMovesRisesAndSlows()
    {
        GameObject go = Obj("fly");
        flyControllerScript fly = With<flyControllerScript>(go);
        // A Mouse Y of 10 overshoots; the pitch is clamped at 90, so the camera looks straight up
        // with forward.y = 1.
        Input.SetAxis("Mouse Y", 10);
        EngineLoop.Step(dt);
        Assert.Equal(90, fly.rotationY);
        Assert.Equal(1, go.transform.forward.y, 3);
        Input.SetAxis("Mouse Y", 0);
        // A Mouse X of 6 yields a yaw of 90 degrees.
        Input.SetAxis("Mouse X", 6);
        EngineLoop.Step(dt);
        Assert.Equal(90, fly.rotationX);
        Input.SetAxis("Mouse X", 0);
        // Mouse Y of -6 brings the pitch back to level, leaving forward along +x from the
        // 90-degree yaw.
        Input.SetAxis("Mouse Y", -6);
        EngineLoop.Step(dt);
        Input.SetAxis("Mouse Y", 0);
        Assert.Equal(new Vector3(1, 0, 0), go.transform.forward);
        // One step of Vertical 1 moves 15 units along that forward axis, and space then raises it
        // 15 units.
        Input.SetAxis("Vertical", 1);
        EngineLoop.Step(dt);
        Input.SetAxis("Vertical", 0);
        Assert.Equal(new Vector3(15, 0, 0), go.transform.position);
        Input.SetKey("space", true);
        EngineLoop.Step(dt);
        Input.SetKey("space", false);
        Assert.Equal(new Vector3(15, 15, 0), go.transform.position);
        // Holding left shift drops moveSpeed to 0.4, and releasing it restores 15.
        Input.SetKey("left shift", true);
        EngineLoop.Step(dt);
        Assert.Equal(0.4f, fly.moveSpeed);
        Input.SetKey("left shift", false);
        EngineLoop.Step(dt);
        Assert.Equal(15f, fly.moveSpeed);
    }

    [Fact]
    public void RigidbodyMoverAndTiltWindow()
    {
        GameObject body = Obj("body");
        Rigidbody rb = body.AddComponent<Rigidbody>();
        rb.useGravity = false;
        PlayerController mover = With<PlayerController>(body);
        mover.speed = 2;
        // With speed 2, axes (1, -1) give a velocity of (2, 0, -2): Horizontal on x, Vertical on
        // z, and with gravity off y stays 0.
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", -1);
        EngineLoop.Step(dt);
        Assert.Equal(new Vector3(2, 0, -2), rb.velocity);

        GameObject panel = Obj("panel");
        With<TiltWindow>(panel);
        // With the mouse at the right edge and centred vertically, after 5 s the panel faces
        // toward +x with no vertical tilt.
        Input.mousePosition = new Vector3(Screen.width, Screen.height / 2f, 0);
        Run(5);
        Assert.True(panel.transform.forward.x > 0.08f);
        Assert.Equal(0, panel.transform.forward.y, 3);
    }

    [Fact]
    public void OneDeviceManagerIsKeptAcrossLoadsAndVrIsEnabled()
    {
        // VR starts off, so the first manager is shown to enable it.
        VRSettings.enabled = false;
        GameObject first = Obj("manager");
        With<VRDeviceManager>(first);
        Assert.True(VRSettings.enabled);
        Assert.Same(first.GetComponent<VRDeviceManager>(), VRDeviceManager.Instance);
        // After a scene load the second manager is gone and the first survives, leaving one
        // instance.
        GameObject second = Obj("manager2");
        With<VRDeviceManager>(second);
        UnityEngine.SceneManagement.SceneManager.LoadScene("menuv2");
        EngineLoop.Step(dt);
        Assert.True(first != null);
        Assert.True(second == null);

        GameObject ui = Obj("ui");
        Canvas canvas = ui.AddComponent<Canvas>();
        canvas.enabled = false;
        VRCameraUI cameraUI = ui.AddComponent<VRCameraUI>();
        // m_Canvas is private, so reflection assigns the disabled canvas before activation; the UI
        // then enables it and puts it at the top sorting order, short.MaxValue.
        typeof(VRCameraUI).GetField("m_Canvas", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(cameraUI, canvas);
        ui.SetActive(true);
        Assert.True(canvas.enabled);
        Assert.Equal(short.MaxValue, canvas.sortingOrder);

        With<VRTrackingReset>(Obj("reset"));
        int before = InputTracking.recenterCount;
        // Pausing and unpausing each recenter tracking once, adding 2 to the count.
        EngineLoop.Pause(true);
        EngineLoop.Pause(false);
        Assert.Equal(before + 2, InputTracking.recenterCount);
    }

    [Fact]
    public void ShoulderButtonsCycleTheRigsAndStartupLoadsAfterTheDelay()
    {
        GameObject go = Obj("multi");
        MultiCameraSample multi = go.AddComponent<MultiCameraSample>();
        // With three rigs, only the first is active after one step.
        multi.cameraControllers = new OVRCameraRig[3];
        for (int i = 0; i < 3; i++) multi.cameraControllers[i] = With<OVRCameraRig>(Obj("rig" + i));
        go.SetActive(true);
        EngineLoop.Step(dt);
        Assert.True(multi.cameraControllers[0].gameObject.activeSelf);
        Assert.False(multi.cameraControllers[1].gameObject.activeSelf);
        // LShoulder from rig 0 wraps back to index 2, and RShoulder from 2 wraps forward to 0 and
        // turns the previous rig off.
        OVRInput.Press(OVRInput.RawButton.LShoulder);
        EngineLoop.Step(dt);
        Assert.Equal(2, multi.currentController);
        Assert.True(multi.cameraControllers[2].gameObject.activeSelf);
        OVRInput.Press(OVRInput.RawButton.RShoulder);
        EngineLoop.Step(dt);
        Assert.Equal(0, multi.currentController);
        Assert.False(multi.cameraControllers[2].gameObject.activeSelf);

        GameObject s = Obj("startup");
        StartupSample startup = s.AddComponent<StartupSample>();
        startup.sceneToLoad = "menuv2";
        // With a 1 s delay nothing has loaded at 1 s, but menuv2 is active by 1.2 s.
        startup.delayBeforeLoad = 1;
        s.SetActive(true);
        Run(1);
        Assert.Equal("", EngineLoop.ActiveScene);
        Run(0.2f);
        Assert.Equal("menuv2", EngineLoop.ActiveScene);
    }

    [Fact]
    public void FlickerImpactSoundsAndGazeHighlight()
    {
        GameObject lamp = Obj("lamp");
        Light light = lamp.AddComponent<Light>();
        With<Lightflicker>(lamp);
        // Over 60 steps the flicker keeps the intensity between 0.5 and 2.5.
        for (int i = 0; i < 60; i++)
        {
            EngineLoop.Step(dt);
            Assert.InRange(light.intensity, 0.5f, 2.5f);
        }

        GameObject crate = Obj("crate");
        MainScene.Box(crate, Vector3.zero, new Vector3(1, 1, 1));
        AudioSource source = crate.AddComponent<AudioSource>();
        ImpactAudio impact = crate.AddComponent<ImpactAudio>();
        AudioClip a = new AudioClip(0.2f), b = new AudioClip(0.2f), c = new AudioClip(0.2f);
        impact.impactSounds = new[] { a, b, c };
        crate.SetActive(true);
        EngineLoop.Step(dt);
        AudioClip last = a;
        // In each of six drops a rock falling at 30 units per second must play a different clip
        // from the previous impact; the rock is removed and 0.3 s passes before the next drop.
        for (int i = 0; i < 6; i++)
        {
            GameObject rock = Obj("rock", new Vector3(0, 3, 0));
            MainScene.Box(rock, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
            rock.AddComponent<Rigidbody>().velocity = new Vector3(0, -30, 0);
            rock.GetComponent<Rigidbody>().useGravity = false;
            rock.SetActive(true);
            Run(0.2f);
            Object.DestroyImmediate(rock);
            Assert.NotSame(last, source.clip);
            last = source.clip;
            Run(0.3f);
        }
        // A resting body overlapping the crate makes no sound, so slow contacts stay silent.
        GameObject slow = Obj("slow", new Vector3(0, 0.9f, 0));
        MainScene.Box(slow, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
        slow.AddComponent<Rigidbody>().useGravity = false;
        slow.SetActive(true);
        EngineLoop.Step(dt);
        Assert.False(source.isPlaying);

        GameObject cam = Obj("cam", new Vector3(10, 0, 0));
        cam.SetActive(true);
        GameObject gaze = Obj("gaze");
        gaze.AddComponent<rayselect>().camera1 = cam;
        gaze.SetActive(true);
        GameObject word = Obj("word", new Vector3(10, 0, 5), "text");
        MainScene.Box(word, Vector3.zero, new Vector3(1, 1, 0.2f));
        TextMesh wordText = word.AddComponent<TextMesh>();
        wordText.color = Color.yellow;
        word.SetActive(true);
        GameObject other = Obj("other", new Vector3(15, 0, 5), "text");
        MainScene.Box(other, Vector3.zero, new Vector3(1, 1, 0.2f));
        other.AddComponent<TextMesh>();
        other.SetActive(true);
        // The camera at x = 10 looks along +z at the word, which turns red; turning toward the
        // other text restores the word's yellow.
        EngineLoop.Step(dt);
        Assert.Equal(Color.red, wordText.color);
        cam.transform.LookAt(new Vector3(15, 0, 5));
        EngineLoop.Step(dt);
        Assert.Equal(Color.yellow, wordText.color);
    }

    [Fact]
    public void TimersHideDestroyDetachAndWallsMoveForTenSeconds()
    {
        GameObject d = Obj("dis");
        d.AddComponent<dis>();
        GameObject e = Obj("enabler");
        e.AddComponent<enabler>();
        GameObject k = Obj("killself");
        k.AddComponent<killself>();
        GameObject w = Obj("wait");
        w.AddComponent<waitAndDestroy>().waitTime = 2;
        GameObject parent = Obj("parent");
        parent.SetActive(true);
        GameObject o = Obj("ondeath");
        o.transform.parent = parent.transform;
        o.AddComponent<ondeath>();
        foreach (GameObject go in new[] { d, e, k, w, o }) go.SetActive(true);
        // At 0.55 s the enabler has switched itself off while dis is still on, and dis goes off by
        // 1.05 s.
        Run(0.55f);
        Assert.False(e.activeSelf);
        Assert.True(d.activeSelf);
        Run(0.5f);
        Assert.False(d.activeSelf);
        // Once reactivated, dis is still on 0.9 s later, and by 2.15 s the waitAndDestroy object
        // with waitTime 2 is gone.
        d.SetActive(true);
        Run(0.9f);
        Assert.True(d.activeSelf);
        Run(0.2f);
        Assert.True(w == null);
        Assert.Equal(parent.transform, o.transform.parent);
        // ondeath keeps its parent at 2.15 s and is detached by 3.35 s.
        Run(1.2f);
        Assert.Null(o.transform.parent);
        // killself survives to 8.85 s and is gone by 9.45 s.
        Run(5.5f);
        Assert.True(k != null);
        Run(0.6f);
        Assert.True(k == null);

        GameObject walls = Obj("walls");
        walls w4 = walls.AddComponent<walls>();
        w4.wal1 = Obj("w1");
        w4.wal2 = Obj("w2");
        w4.wal3 = Obj("w3");
        w4.wal4 = Obj("w4");
        walls.SetActive(true);
        // After 10.5 s wal1 sits near x = 3 and wal3 mirrors it at -x; a further second leaves
        // wal1 unchanged, so movement has stopped.
        Run(10.5f);
        float x = w4.wal1.transform.position.x;
        Assert.InRange(x, 2.9f, 3.1f);
        Assert.Equal(-x, w4.wal3.transform.position.x, 3);
        Run(1);
        Assert.Equal(x, w4.wal1.transform.position.x);
    }

    [Fact]
    public void CollisionsCullingAmmoSignAndSliderLabel()
    {
        GameObject cam = Obj("cam");
        Camera c = cam.AddComponent<Camera>();
        cam.AddComponent<culltest>().cam = c;
        cam.SetActive(true);
        EngineLoop.Step(dt);
        // culltest leaves only the Ladder layer in the camera's culling mask.
        Assert.Equal(1 << LayerMask.NameToLayer("Ladder"), c.cullingMask);

        GameObject door = Obj("door");
        MainScene.Box(door, Vector3.zero, new Vector3(1, 1, 1));
        door.AddComponent<Animator>();
        door.AddComponent<UnityEngine.AI.NavMeshAgent>();
        doorController strength = door.AddComponent<doorController>();
        door.AddComponent<col>();
        death attacker = door.AddComponent<death>();
        attacker.waypoint1 = door;
        door.SetActive(true);
        EngineLoop.Step(dt);
        // A Ball-tagged object overlapping the door lowers doorStrength to 990 and sets the attack
        // flag.
        GameObject ball = Obj("ball", Vector3.zero, "Ball");
        MainScene.Box(ball, Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f));
        ball.AddComponent<Rigidbody>().useGravity = false;
        ball.SetActive(true);
        EngineLoop.Step(dt);
        Assert.Equal(990, strength.doorStrength);
        Assert.True(door.GetComponent<Animator>().GetBool("attack"));

        GameObject sign = Obj("ammo");
        sign.AddComponent<ammo>();
        sign.SetActive(true);
        // A hit scales the ammo sign down to zero.
        Hit(sign, 1f);
        Assert.Equal(Vector3.zero, sign.transform.localScale);

        GameObject label = Obj("label");
        Text text = label.AddComponent<Text>();
        ShowSliderValue show = With<ShowSliderValue>(label);
        // 0.456 becomes 45.6 percent, shown rounded as 46%.
        show.UpdateLabel(0.456f);
        Assert.Equal("46%", text.text);
    }
}
