/*
 * Covers the save object, the backup step that copies saved values into PlayerPrefs, the delete
 * and reset buttons, and the bank, perk and notification texts. gamedata writes a JSON file named
 * gamedata.dat under Application.persistentDataPath. On activation it becomes gamedata.gdata and
 * reads that file back. The backup test shows each pref kept at its higher value or lifted to a
 * floor. The text components read PlayerPrefs on a later frame, so those tests run time before
 * asserting.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveTests : GameTest
{
    /// <summary>
    /// Built each time from persistentDataPath so it matches where gamedata writes.
    /// </summary>
    static string SaveFile { get { return Path.Combine(Application.persistentDataPath, "gamedata.dat"); } }

    /// <summary>
    /// Creates the object inactive, adds gamedata, then activates it so the load on activation runs
    /// with the component in place.
    /// </summary>
    static gamedata Data()
    {
        GameObject go = Obj("gamedata");
        gamedata data = go.AddComponent<gamedata>();
        go.SetActive(true);
        return data;
    }

    [Fact]
    public void SaveWritesTheFileAndANewLoadReadsItBack()
    {
        gamedata data = Data();
        // debugreset puts in fixed defaults, such as health 1000 and reload 10. The later asserts
        // for PIDA 20 and first true come from the same defaults via the file.
        data.debugreset();
        Assert.Equal(1000, data.health);
        Assert.Equal(10, data.reload);
        data.bank = 777;
        data.Save();
        Assert.Contains("\"bank\":777", File.ReadAllText(SaveFile));

        // After the engine is reset, a new instance must register itself as gdata and read bank
        // 777 back from the file.
        EngineLoop.Reset();
        gamedata again = Data();
        Assert.Same(again, gamedata.gdata);
        Assert.Equal(777, again.bank);
        Assert.Equal(20, again.PIDA);
        Assert.True(again.first);
    }

    [Fact]
    public void NoFileOrABadFileKeepsTheValues()
    {
        GameObject go = Obj("gamedata");
        gamedata data = go.AddComponent<gamedata>();
        // The field is set before activation. With no file there, the load leaves health 5 alone.
        data.health = 5;
        go.SetActive(true);
        Assert.Equal(5, data.health);
        go.SetActive(false);
        Directory.CreateDirectory(Application.persistentDataPath);
        // A file that is not valid JSON is also ignored, and health stays 5.
        File.WriteAllText(SaveFile, "{ not json");
        go.SetActive(true);
        Assert.Equal(5, data.health);
    }

    [Fact]
    public void BackupCopiesHigherSavedValuesThenRaisesEachKeyToItsMinimum()
    {
        gamedata data = Data();
        data.health = 1500;
        data.bank = 700;
        data.reload = 15;
        // A true resurrection flag is expected to become pref value 2, the "bought" value.
        data.resurrection = true;
        data.PIDA = 10;
        data.SHMC = 40;
        PlayerPrefs.SetInt("SMDA", 90);
        GameObject go = Obj("backup");
        backup b = go.AddComponent<backup>();
        go.SetActive(true);
        Run(0.1f);
        Assert.Equal(1500, PlayerPrefs.GetInt("health"));
        Assert.Equal(700, PlayerPrefs.GetInt("bank"));
        // Backup moves the bank into prefs and zeroes it in the save. The file is rewritten, so it
        // contains "bank":0.
        Assert.Equal(0, data.bank);
        Assert.Contains("\"bank\":0", File.ReadAllText(SaveFile));
        // The floors seen here are: reload 15 lifted to 16, PIDA 10 to 20, HMMC to 50, and
        // movement and first to 1. SHMC 40 stays as it was. SMDA keeps the higher pref value of
        // 90.
        Assert.Equal(16, PlayerPrefs.GetInt("reload"));
        Assert.Equal(2, PlayerPrefs.GetInt("res"));
        Assert.Equal(1, PlayerPrefs.GetInt("movement"));
        Assert.Equal(20, PlayerPrefs.GetInt("PIDA"));
        Assert.Equal(40, PlayerPrefs.GetInt("SHMC"));
        Assert.Equal(90, PlayerPrefs.GetInt("SMDA"));
        Assert.Equal(50, PlayerPrefs.GetInt("HMMC"));
        Assert.Equal(1, PlayerPrefs.GetInt("first"));
        Assert.Equal(1500, b.health);
    }

    [Fact]
    public void DeleteWipesPrefsAndFileAndResetRestoresDebugValues()
    {
        gamedata data = Data();
        data.Save();
        PlayerPrefs.SetInt("bank", 50);
        GameObject wipe = Obj("delete");
        wipe.AddComponent<deletedata>();
        wipe.AddComponent<reset>();
        wipe.SetActive(true);
        // One hit fires both the delete and the reset component on the same object. Prefs and the
        // save file go, and then debug values such as health 1000 and SMMC 40 return.
        Hit(wipe, 1f);
        Assert.Equal(0, PlayerPrefs.GetInt("bank"));
        Assert.False(File.Exists(SaveFile));
        Assert.Equal(1000, data.health);
        Assert.Equal(40, data.SMMC);
    }

    [Fact]
    public void BankTextsShowTheSavedTotalAndBank()
    {
        // "total" feeds the bank TextMesh, and "bank" feeds the bankkk and money texts.
        PlayerPrefs.SetInt("total", 1234);
        PlayerPrefs.SetInt("bank", 99);
        GameObject go = Obj("bank");
        TextMesh total = go.AddComponent<TextMesh>();
        go.AddComponent<bank>();
        bankkk shown = go.AddComponent<bankkk>();
        shown.text = go.AddComponent<Text>();
        money m = go.AddComponent<money>();
        m.mon = Obj("money").AddComponent<TextMesh>();
        go.SetActive(true);
        Run(0.1f);
        Assert.Equal("Bank: $1234", total.text);
        Assert.Equal("99", shown.text.text);
        // The expected string is built with the same "C0" currency format, so the currency symbol
        // follows the current culture.
        Assert.Equal("Bank: " + 99.ToString("C0"), m.mon.text);
        // bankkk reads the pref again on later frames, so changing it shows up after one more run.
        PlayerPrefs.SetInt("bank", 150);
        Run(0.1f);
        Assert.Equal("150", shown.text.text);
    }

    [Fact]
    public void BoughtPerksTurnGreen()
    {
        PlayerPrefs.SetInt("movement", 2);
        // A "res" value of 1 means not bought and leaves the text empty. Only 2 shows the bought
        // text, which is checked with a fresh object.
        PlayerPrefs.SetInt("res", 1);
        GameObject move = Obj("move"), res = Obj("res");
        TextMesh moveText = move.AddComponent<TextMesh>(), resText = res.AddComponent<TextMesh>();
        move.AddComponent<perks>();
        res.AddComponent<resurectex>();
        move.SetActive(true);
        res.SetActive(true);
        Run(0.1f);
        Assert.Equal("Movement Bought", moveText.text);
        Assert.Equal(Color.green, moveText.color);
        Assert.Equal("", resText.text);
        PlayerPrefs.SetInt("res", 2);
        GameObject res2 = Obj("res2");
        TextMesh res2Text = res2.AddComponent<TextMesh>();
        res2.AddComponent<resurectex>();
        res2.SetActive(true);
        Run(0.1f);
        Assert.Equal("Resurrection Bought", res2Text.text);
    }

    [Fact]
    public void NotificationsCountDownAndTheFirstRunBonusIsPaidOnce()
    {
        GameObject go = Obj("note");
        notification note = go.AddComponent<notification>();
        note.countdown = go.AddComponent<Text>();
        note.texts = Obj("texts");
        note.otherstart = Obj("other");
        note.otherstart.SetActive(true);
        note.red = Obj("red");
        note.red.SetActive(true);
        GameObject go2 = Obj("note2");
        notification2 bonus = go2.AddComponent<notification2>();
        bonus.countdown = Obj("count2").AddComponent<Text>();
        go.SetActive(true);
        go2.SetActive(true);
        Run(0.1f);
        // After 0.1 s the two countdowns show 8 and 9. The first shows the texts object and hides
        // otherstart. Seven seconds later it reaches 1 and has hidden red.
        Assert.Equal("8", note.countdown.text);
        Assert.Equal("9", bonus.countdown.text);
        Assert.True(note.texts.activeSelf);
        Assert.False(note.otherstart.activeSelf);
        Run(7);
        Assert.Equal("1", note.countdown.text);
        Assert.False(note.red.activeSelf);
        Assert.Equal("2", bonus.countdown.text);
        // The second countdown pays the 50000 first-run bonus and sets "first" to 2. It
        // deactivates itself once it reaches 0.
        Assert.Equal(50000, PlayerPrefs.GetInt("bank"));
        Assert.Equal(2, PlayerPrefs.GetInt("first"));
        Run(2);
        Assert.Equal("0", bonus.countdown.text);
        Assert.False(go2.activeSelf);

        GameObject again = Obj("again");
        again.AddComponent<notification2>().countdown = Obj("count3").AddComponent<Text>();
        again.SetActive(true);
        Run(10);
        // Uses the engine's equality, under which a destroyed object compares equal to null. With
        // "first" already 2, the new notification is removed and pays nothing, so the bank stays
        // 50000.
        Assert.True(again == null);
        Assert.Equal(50000, PlayerPrefs.GetInt("bank"));
    }
}
