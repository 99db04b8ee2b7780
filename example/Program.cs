using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the main game scene for a few simulated minutes: the player's view turns toward the nearest
/// zombie and Fire1 is held. Prints each level change, then a summary read from the scripts' own state.
/// Usage: dotnet run --project example [minutes]
/// </summary>
static class Program
{
    const float dt = 1 / 30f;

    static void Main(string[] args)
    {
        float minutes = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 4;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "zombie-example-" + Guid.NewGuid().ToString("N"));
        Debug.unityLogger.logEnabled = false;
        UnityEngine.Random.InitState(7);

        MainScene scene = MainScene.Play(dt);
        Input.SetButton("Fire1", true);
        int level = -1;
        for (int i = 0, n = (int)(minutes * 60 / dt); i < n && !scene.Player.MMOLD.activeSelf; i++)
        {
            GameObject target = scene.NearestZombie();
            if (target != null) scene.Look(target.transform.position + new Vector3(0, 0.8f, 0));
            EngineLoop.Step(dt);
            if (scene.Spawn.level != level)
            {
                level = scene.Spawn.level;
                Console.WriteLine(string.Format("{0,4:F0} s: level {1}", Time.time, level));
            }
        }

        Console.WriteLine("level: " + scene.Spawn.level);
        Console.WriteLine("money: " + scene.Spawn.money);
        Console.WriteLine("bank: " + PlayerPrefs.GetInt("bank"));
        Console.WriteLine("kills: " + scene.Player.zombies);
        if (scene.Player.MMOLD.activeSelf)
            Console.WriteLine("player died: " + scene.DeathText.text);
        else
            Console.WriteLine("player hitpoints: " + scene.Player.hitpoints.ToString("F0"));
        Directory.Delete(Application.persistentDataPath, true);
    }
}
