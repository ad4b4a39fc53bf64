/*
 * Xunit checks of the menu screens, driven through Play: the default settings on a first start,
 * the menu's social and quit buttons, the option toggles and how they are saved, the buttons that
 * lead from options to other scenes, the stats labels, and the help and credits screens. Scene
 * numbers follow the asserted values: 0 is the menu, 1 the game, 2 options, 3 stats, 4 help and 5
 * credits.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void FirstStartWritesDefaultsAndPlayOpensTheGame()
    {
        Play.Start(0);
        // On a fresh start the menu writes 1 to each of these keys.
        foreach (string key in new[] { "Sound", "Voice", "Tail", "Vibrate", "FirstStart" }) Assert.Equal(1, PlayerPrefs.GetInt(key));
        Play.Frames(150);
        Play.Click("play");
        // The scene changes 15 frames after the click, and by then exactly one movePlayer exists.
        Play.Frames(15);
        Assert.Equal(1, Engine.scene);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<movePlayer>());
    }

    [Fact]
    public void MenuLoadsSettingsAndItsButtonsOpenAddressesAndQuit()
    {
        Play.Fresh();
        // Sound is saved as 0 before the menu opens, and that value must reach OptionsMenu.Sound
        // and AudioListener.volume.
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetInt("Sound", 0);
        Play.Open(0);
        Assert.False(OptionsMenu.Sound);
        Assert.Equal(0, AudioListener.volume);
        Play.Frames(150);
        // Standard output is captured while the three social buttons are clicked; the number of
        // pieces after splitting, minus one, counts the printed open lines, and quit clears
        // Engine.running.
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (string social in new[] { "social_fb", "social_yt", "social_tw" }) Play.Click(social);
        Play.Click("quit");
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Equal(3, output.ToString().Split("open http://www.").Length - 1);
        Assert.False(Engine.running);
    }

    [Fact]
    public void OptionsToggleAndPersist()
    {
        Play.Start(2);
        Play.Frames(1);
        // Clicking the _on image turns a setting off (0, and volume 0 for sound), and clicking the
        // _off image turns it back on.
        Play.Click("sound_on");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0, AudioListener.volume);
        Play.Click("sound_off");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, AudioListener.volume);
        foreach (var (key, image) in new[] { ("Vibrate", "vibrate"), ("Tail", "tail"), ("Voice", "voice") })
        {
            Play.Click(image + "_on");
            Assert.Equal(0, PlayerPrefs.GetInt(key));
            Play.Click(image + "_off");
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        }
        // A setting saved as off shows its off image on the next visit.
        Play.Click("tail_on");
        // The scene is reloaded after tail was turned off, so its saved 0 decides which image is
        // drawn.
        Engine.Load(2);
        Play.Frames(1);
        Assert.Contains(Engine.drawn, d => d.image == "tail_off");
    }

    [Theory]
    [InlineData("help", 4)]
    [InlineData("credits", 5)]
    [InlineData("return", 0)]
    public void OptionsOpen(string button, int scene)
    {
        Play.Start(2);
        Play.Frames(1);
        // Each of the three buttons loads its scene 15 frames after the click.
        Play.Click(button);
        Play.Frames(15);
        Assert.Equal(scene, Engine.scene);
    }

    [Fact]
    public void StatsShowWhatWasSaved()
    {
        Play.Fresh();
        // The labels must appear in this fixed order; the highscore is read back through
        // SecurePlayerPrefs with the same password it was stored under.
        PlayerPrefs.SetFloat("playtime", 600);
        PlayerPrefs.SetInt("playcount", 3);
        PlayerPrefs.SetInt("connectednodes", 7);
        PlayerPrefs.SetInt("colorsused", 5);
        SecurePlayerPrefs.SetString("highscore", "42", "huehuehue");
        Play.Open(3);
        Play.Frames(1);
        Assert.Equal(new[] { "Distance:  13000m", "Times played:  3", "Highscore:  42", "Time spent:  10min", "Nodes used: 7", "Colors used:  5" }, Play.Labels);
        Play.Click("return");
        Play.Frames(15);
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void HelpScrollsWithItsArrowsAndCreditsBob()
    {
        Play.Start(4);
        Play.Frames(1);
        Rect up = Engine.drawn.Find(d => d.image == "arrow_up").rect;
        // The pointer is placed just inside the arrow_up rectangle, and holding it there for 10
        // frames moves the camera up to y = 1.
        Engine.pointer = new Vector2(up.x + 1, up.y + 1);
        Play.Hold(10);
        Play.Release();
        Assert.Equal(1f, Play.Camera.position.y, 3);
        Play.Click("return");
        Play.Frames(15);
        Assert.Equal(0, Engine.scene);

        // Within 10 frames the credits scene's scroll component lifts its object above y = 0.05.
        Engine.Load(5);
        Play.Frames(10);
        Assert.True(UnityEngine.Object.FindObjectsOfType<scroll>()[0].transform.position.y > 0.05f);
        Play.Click("return");
        Play.Frames(15);
        Assert.Equal(0, Engine.scene);
    }
}
