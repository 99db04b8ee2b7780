/*
 * Drives the main scene frame by frame to check the wave spawner: the starting bank, levels rising
 * only once no zombie2 object remains, the zombies each level brings and where they appear, signs
 * unlocked by money, and the scenery and boss changes tied to each level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests : GameTest
{
    /// <summary>
    /// Removes every zombie2 object at once, so the next engine step sees an empty room.
    /// </summary>
    static void KillAll()
    {
        foreach (GameObject z in GameObject.FindGameObjectsWithTag("zombie2")) Object.DestroyImmediate(z);
    }

    /// <summary>Clears the room until the spawner moves to the next level.</summary>
    static void NextLevel(MainScene scene)
    {
        int level = scene.Spawn.level;
        // The 300-step cap makes a spawner that never advances fail the assertion below instead of
        // hanging, and the assertion also catches a jump of more than one level.
        for (int i = 0; i < 300 && scene.Spawn.level == level; i++) { KillAll(); EngineLoop.Step(dt); }
        Assert.Equal(level + 1, scene.Spawn.level);
    }

    [Fact]
    public void StartPaysTheBankThenAnEmptyRoomRaisesTheLevelAndItsZombiesCome()
    {
        MainScene scene = Play();
        Run(0.1f);
        Assert.Equal(100, PlayerPrefs.GetInt("bank"));
        Assert.Equal(0, scene.Spawn.level);
        Run(3);
        Assert.Equal(1, scene.Spawn.level);
        // Level one expects 31 hitpoints, and level two expects 62 at the end of this test.
        Assert.Equal(31, scene.Spawn.hitpoints);
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal("1", scene.Spawn.text1.text);
        Run(6);
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("zombie2");
        // Six seconds into level one, five or six zombies are expected, each carrying one of the
        // two zombie controllers.
        Assert.InRange(zombies.Length, 5, 6);
        Assert.All(zombies, z => Assert.True(z.GetComponent<ZombieControl1>() != null || z.GetComponent<ZombieControlSimple>() != null));
        Assert.Equal(scene.Spawn.money.ToString("C0"), scene.Spawn.mtext.GetComponent<TextMesh>().text);

        // With the level-one zombies still alive, three more seconds must leave the level
        // unchanged.
        Run(3);
        Assert.Equal(1, scene.Spawn.level);
        NextLevel(scene);
        Assert.Equal(62, scene.Spawn.hitpoints);
    }

    [Fact]
    public void ZombiesOfLevelsOneAndTwoComeFromTheEastSide()
    {
        MainScene scene = Play();
        Run(3);
        int seen = 0;
        for (int i = 0; i < 900 && scene.Spawn.level < 3; i++)
        {
            foreach (GameObject z in GameObject.FindGameObjectsWithTag("zombie2"))
            {
                // Each zombie is checked and destroyed on the frame it is first found, so its x is
                // still its spawn x.
                Assert.InRange(z.transform.position.x, 39, 45);
                Object.DestroyImmediate(z);
                seen++;
            }
            EngineLoop.Step(dt);
        }
        // Requiring five zombies keeps the loop from passing when none ever spawn.
        Assert.True(seen >= 5);
    }

    [Fact]
    public void MoneyUnlocksTheSmgAboveTwoThousandAndTheShotgunAboveFiveThousand()
    {
        MainScene scene = Play();
        scene.Spawn.money = 2000;
        // Money of exactly 2000 must not unlock the smg sign, because the threshold is strictly
        // above.
        Run(1.5f);
        Assert.False(scene.Spawn.smg.activeSelf);
        scene.Spawn.money = 2001;
        Run(1);
        Assert.True(scene.Spawn.smg.activeSelf);
        Assert.False(scene.Spawn.shotty.activeSelf);
        scene.Spawn.money = 5001;
        Run(1);
        Assert.True(scene.Spawn.shotty.activeSelf);
    }

    [Fact]
    public void EachLevelBringsItsOwnChanges()
    {
        MainScene scene = Play();
        Run(3);
        NextLevel(scene);
        Run(0.1f);
        Assert.True(scene.Spawn.akimbo.activeSelf);
        Assert.Equal(-10, GameObject.Find("wood1").transform.position.y);

        NextLevel(scene);
        Assert.Single(GameObject.FindGameObjectsWithTag("zombie2"));
        // Level three spawns exactly one zombie2 object, and the bosscript object stands at a
        // fixed point.
        Assert.Equal(new Vector3(12.3f, 0, -13), Object.FindObjectOfType<bosscript>().transform.position);
        Run(0.1f);
        Assert.True(GameObject.Find("door").GetComponent<Animator>().GetBool("door"));
        Assert.True(Vector3.Distance(new Vector3(4, 3, -14), GameObject.Find("DoorE").transform.position) > 5);
        // DoorE must first move more than 5 units from that point and then be destroyed within
        // five seconds.
        Run(5);
        Assert.Null(GameObject.Find("DoorE"));

        NextLevel(scene);
        Run(0.1f);
        Assert.Equal(400, scene.Spawn.bosshitpoints);
        Assert.Equal(MainScene.PlankRest[0], GameObject.Find("wood1").transform.position);

        NextLevel(scene);
        Assert.True(scene.Spawn.MGun.activeSelf);
        Run(1);
        Assert.NotEqual(-25, GameObject.Find("Door2").transform.position.x);
        Run(1.5f);
        Assert.Null(GameObject.Find("Door2"));

        int money = scene.Spawn.money;
        NextLevel(scene);
        Assert.True(scene.Spawn.nukk.activeSelf);
        // Reaching level six must add exactly 500 to money.
        Assert.Equal(money + 500, scene.Spawn.money);
    }
}
