/*
 * Tests for the menu scripts: gaze-and-fire selection in menuscript, shootable targets that load a
 * scene or start level one, and remote-controller detection. Helpers create inactive objects, fill
 * the fields each script reads and then activate them; results are read from
 * EngineLoop.ActiveScene and QuitRequested, Animator bools, camera culling masks and activeSelf.
 * Several checks take a step after the shot before reading the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// 1 shifted left by the "Ladder" layer index: the cullingMask a camera is expected to hold
    /// once a load has begun.
    /// </summary>
    static readonly int ladder = 1 << LayerMask.NameToLayer("Ladder");

    static GameObject Sign(string name, Vector3 at)
    {
        GameObject go = Obj(name, at);
        // A thin 1 by 1 by 0.2 box, so the camera's gaze can land on the sign.
        MainScene.Box(go, Vector3.zero, new Vector3(1, 1, 0.2f));
        go.SetActive(true);
        return go;
    }

    static menuscript Menu(out Camera cam)
    {
        // The camera is made first so menuscript can be handed it before activation; the three
        // signs sit 5 ahead, Continue straight on, Upgrades at x = 5 and Quit at x = -5.
        GameObject c = Obj("camera");
        cam = c.AddComponent<Camera>();
        c.SetActive(true);
        GameObject m = Obj("menu");
        menuscript menu = m.AddComponent<menuscript>();
        menu.camera1 = cam;
        menu.CON = Obj("con").AddComponent<Animator>();
        menu.UPG = Obj("upg").AddComponent<Animator>();
        menu.QUI = Obj("qui").AddComponent<Animator>();
        menu.aim = Obj("aim");
        menu.load = Obj("load");
        m.SetActive(true);
        Sign("Continue", new Vector3(0, 0, 5));
        Sign("Upgrades", new Vector3(5, 0, 5));
        Sign("Quit", new Vector3(-5, 0, 5));
        return menu;
    }

    [Fact]
    public void GazeAtContinueAndFireAfterThreeSecondsLoadsTheGame()
    {
        menuscript menu = Menu(out Camera cam);
        cam.transform.LookAt(new Vector3(0, 0, 5));
        Input.SetButton("Fire1", true);
        // Fire is held the whole time, yet at 2.9 s nothing is loaded and the highlight is off; by
        // 3.1 s "controller" has loaded, Continue is highlighted, the load object shows and the
        // camera is masked to ladder.
        Run(2.9f);
        Assert.Equal("", EngineLoop.ActiveScene);
        Assert.False(menu.CON.GetBool("mouseover"));
        Run(0.2f);
        Assert.Equal("controller", EngineLoop.ActiveScene);
        Assert.True(menu.CON.GetBool("mouseover"));
        Assert.True(menu.load.activeSelf);
        Assert.Equal(ladder, cam.cullingMask);
    }

    [Fact]
    public void GazeMovesTheHighlightAndPicksUpgradesOrQuit()
    {
        menuscript menu = Menu(out Camera cam);
        // Waits past the first 3 s, so the turns below are read straight away.
        Run(3.1f);
        cam.transform.LookAt(new Vector3(5, 0, 5));
        Run(0.1f);
        Assert.True(menu.UPG.GetBool("mouseover"));
        Assert.False(menu.CON.GetBool("mouseover"));
        cam.transform.LookAt(new Vector3(-5, 0, 5));
        Run(0.1f);
        Assert.False(menu.UPG.GetBool("mouseover"));
        Assert.True(menu.QUI.GetBool("mouseover"));
        Input.SetButton("Fire1", true);
        Run(0.1f);
        // Fire held on Quit requests a quit; with Fire still held, turning to Upgrades loads
        // "upgrades" within 0.1 s.
        Assert.True(EngineLoop.QuitRequested);
        cam.transform.LookAt(new Vector3(5, 0, 5));
        Run(0.1f);
        Assert.Equal("upgrades", EngineLoop.ActiveScene);
    }

    static T Target<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject go = Obj(name);
        T t = go.AddComponent<T>();
        go.SetActive(true);
        return t;
    }

    static Camera Cam(bool enabled)
    {
        GameObject go = Obj("cam");
        Camera cam = go.AddComponent<Camera>();
        cam.enabled = enabled;
        go.SetActive(true);
        return cam;
    }

    [Fact]
    public void ShotAtStartMasksTheEnabledCameraAndLoadsTheGame()
    {
        startstart start = Target<startstart>("start");
        start.cam = Cam(true);
        start.cam2 = Cam(false);
        start.load = Obj("load");
        Hit(start.gameObject, 20);
        Assert.True(start.load.activeSelf);
        // Only the enabled camera is masked to ladder; the disabled one keeps -1, every layer.
        Assert.Equal(ladder, start.cam.cullingMask);
        Assert.Equal(-1, start.cam2.cullingMask);
        EngineLoop.Step(dt);
        Assert.Equal("controller", EngineLoop.ActiveScene);
    }

    [Fact]
    public void EachMenuTargetLoadsItsSceneOrStartsLevelOne()
    {
        startlevel level = Target<startlevel>("level");
        level.cam = Cam(true);
        level.load = Obj("load");
        Run(0.1f);
        Hit(level.gameObject, 20);
        Run(0.4f);
        // startlevel loads between 0.4 and 0.6 s after the hit.
        Assert.Equal("", EngineLoop.ActiveScene);
        Run(0.2f);
        Assert.Equal("controller", EngineLoop.ActiveScene);

        foreach (var pick in new (System.Func<GameObject>, string)[]
        {
            (() => { startquit q = Target<startquit>("q"); q.cam = Cam(true); q.load = Obj("load"); return q.gameObject; }, "upgrades"),
            (() => { starttutorial t = Target<starttutorial>("t"); t.cam = Cam(true); t.load = Obj("load"); return t.gameObject; }, "controllertutorial"),
            (() => Target<menu3>("m3").gameObject, "menuv2"),
        })
        {
            // Set again on each pass to the one scene "menuv2", which the menu3 pick expects to
            // load.
            EngineLoop.SceneList = new[] { "menuv2" };
            Hit(pick.Item1(), 20);
            EngineLoop.Step(dt);
            Assert.Equal(pick.Item2, EngineLoop.ActiveScene);
        }

        GameObject so = Obj("SpawnObject");
        spawn sp = so.AddComponent<spawn>();
        // The spawner is kept from running; the level value that menu2 and Start1 raise to 1 is
        // read from it.
        sp.enabled = false;
        so.SetActive(true);
        // Named objects for the two targets: menu2 removes "stronglight" straight away, and after
        // a step "MENU2", "menu1" and both targets are gone.
        Obj("MENU2").SetActive(true);
        Obj("menu1").SetActive(true);
        Obj("stronglight").SetActive(true);
        menu2 m2 = Target<menu2>("m2");
        Hit(m2.gameObject, 20);
        Assert.Equal(1, sp.level);
        Assert.Null(GameObject.Find("stronglight"));
        // Level set back to 0 so the Start1 hit is seen raising it to 1 on its own.
        sp.level = 0;
        Start1 s1 = Target<Start1>("s1");
        Hit(s1.gameObject, 20);
        Assert.Equal(1, sp.level);
        EngineLoop.Step(dt);
        Assert.Null(GameObject.Find("MENU2"));
        Assert.Null(GameObject.Find("menu1"));
        Assert.True(m2 == null && s1 == null);
    }

    static checkcontroller Detector(out controlyes shown)
    {
        GameObject go = Obj("check");
        checkcontroller check = go.AddComponent<checkcontroller>();
        // The controlyes sits on the same object as checkcontroller; the four controller objects
        // start inactive.
        check.debug = Obj("debug").AddComponent<Text>();
        shown = go.AddComponent<controlyes>();
        shown.rightcontroller = Obj("right");
        shown.leftcontroller = Obj("left");
        shown.oldcontroller = Obj("old");
        shown.newcon = Obj("new");
        go.SetActive(true);
        return check;
    }

    [Fact]
    public void RightRemoteFoundSetsTheFlagAndShowsTheRightController()
    {
        // Set before the detector is built, so a right remote is found within 1.1 s.
        OVRInput.activeController = OVRInput.Controller.RTrackedRemote;
        checkcontroller check = Detector(out controlyes shown);
        Run(1.1f);
        Assert.True(checkcontroller.Rcontroller);
        Assert.False(checkcontroller.Lcontroller);
        Assert.Equal("Right Controller Found", check.debug.text);
        Assert.True(shown.rightcontroller.activeSelf && shown.newcon.activeSelf);
        Assert.False(shown.oldcontroller.activeSelf);
    }

    [Fact]
    public void NoRemotePollsTenSecondsThenALaterRemoteRestartsDetection()
    {
        checkcontroller check = Detector(out controlyes shown);
        Run(9.5f);
        // With no remote the text still ends in a dot at 9.5 s; by 10.1 s it reads " Controller:
        // None" and the old controller is shown.
        Assert.EndsWith(".", check.debug.text);
        Run(0.6f);
        Assert.Equal(" Controller: None", check.debug.text);
        Assert.True(shown.oldcontroller.activeSelf);
        Assert.False(shown.newcon.activeSelf);
        OVRInput.activeController = OVRInput.Controller.LTrackedRemote;
        // A left remote that appears later is found within 5 s: the left flag is set and only the
        // left controller is shown.
        Run(5);
        Assert.Equal("Left Controller Found", check.debug.text);
        Assert.True(checkcontroller.Lcontroller);
        Assert.True(shown.leftcontroller.activeSelf);
        Assert.False(shown.rightcontroller.activeSelf);
    }
}
