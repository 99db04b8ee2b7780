using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine, a fresh save folder and a seeded Random, with the scripts' prints silenced.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const float dt = 1 / 30f;
    readonly string folder = Path.Combine(Path.GetTempPath(), "zombie-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        EngineLoop.Reset();
        Application.persistentDataPath = folder;
        Debug.unityLogger.logEnabled = false;
        UnityEngine.Random.InitState(1);
        checkcontroller.Lcontroller = checkcontroller.Rcontroller = false;
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
    }

    protected static void Run(float seconds) { EngineLoop.Run(seconds, dt); }

    /// <summary>An inactive object: the test adds its components and fields, then activates it.</summary>
    protected static GameObject Obj(string name, Vector3 position = default, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.SetActive(false);
        go.transform.position = position;
        return go;
    }

    /// <summary>What a shot does to what it reaches.</summary>
    protected static void Hit(GameObject target, object damage)
    {
        target.transform.SendMessageUpwards("Damage", damage, SendMessageOptions.DontRequireReceiver);
    }

    protected static MainScene Play() { return MainScene.Play(dt); }

    /// <summary>The main scene with the spawner held back and, after a frame with none drawn, the weapon in that slot drawn.</summary>
    protected static MainScene Arm(int weapon)
    {
        MainScene scene = Play();
        scene.Spawn.enabled = false;
        Run(0.1f);
        scene.Selector.currentWeapon = weapon;
        Run(0.1f);
        return scene;
    }

    /// <summary>A box that keeps what shots do to it: a head's points fall by each hit's damage.</summary>
    protected static head Target(Vector3 position, string tag = "Untagged")
    {
        GameObject go = Obj("target", position, tag);
        MainScene.Box(go, Vector3.zero, new Vector3(1, 1, 1));
        head h = go.AddComponent<head>();
        h.headpoints = 0;
        go.SetActive(true);
        return h;
    }

    /// <summary>The player looks at a point and pulls the trigger for one frame.</summary>
    protected static void Shoot(MainScene scene, Vector3 at)
    {
        scene.Look(at);
        Input.SetButton("Fire1", true);
        EngineLoop.Step(dt);
        Input.SetButton("Fire1", false);
        Run(0.5f);
    }
}
