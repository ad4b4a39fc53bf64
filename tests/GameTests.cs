/*
 * Xunit checks of a running game, driven through Play: a test starts with Play.Game or Play.Fresh,
 * advances frames, and then reads static state on movePlayer, CreateAnchorPoint, NodeManager,
 * CamFollow, PlayerPrefs and the engine's drawn list. They cover anchor holding and release,
 * anchor spawning, the camera and tail, lasers and protective nodes, saved stats after deaths,
 * Retry, ads and the encrypted highscore. Each test resets the shared statics through Play before
 * it runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void HoldingAttachesToAnAnchorAndReleasingMarksItUsed()
    {
        Play.Game();
        // One held frame must already pick movePlayer.target from CreateAnchorPoint.lAncors, or
        // Contains fails on the anchor.
        Play.Hold(1);
        GameObject anchor = movePlayer.target;
        Assert.Contains(anchor, CreateAnchorPoint.lAncors);
        while (!movePlayer.bSpin) Play.Hold(1);
        float radius = (Play.Player.position - anchor.transform.position).magnitude;
        Play.Hold(30);
        Assert.Equal(radius, (Play.Player.position - anchor.transform.position).magnitude, 3);
        // Releasing renames both the anchor and its sprite to node_used and clears
        // movePlayer.target.
        Play.Release();
        Assert.Equal("node_used", anchor.name);
        Assert.Equal("node_used", anchor.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(movePlayer.target);
        // With no anchor to lock onto, holding goes on searching without an error.
        CreateAnchorPoint.lAncors.Clear();
        // Standard error goes to a StringWriter for one held frame, then back to the real stream
        // with AutoFlush, so anything written to it during that frame fails the comparison with an
        // empty string.
        var errors = new System.IO.StringWriter();
        System.Console.SetError(errors);
        Play.Hold(1);
        System.Console.SetError(new System.IO.StreamWriter(System.Console.OpenStandardError()) { AutoFlush = true });
        Assert.Equal("", errors.ToString());
    }

    [Fact]
    public void AnchorsKeepAppearingAheadAndBesideThePathAfterFlyingFree()
    {
        Play.Game();
        // After 100 free frames some anchor lies more than 15 units above HighestPoint, and the
        // first label shows that height truncated, so 37.8 would show as "37".
        Play.Frames(100);
        Assert.Contains(CreateAnchorPoint.lAncors, a => a.transform.position.y > movePlayer.HighestPoint + 15);
        Assert.Equal(((int)movePlayer.HighestPoint).ToString(), Play.Labels[0]);
        // Flying straight up from x = 0 for five seconds brings one 2 units to the left of the path.
        Play.Frames(200);
        Assert.Contains(CreateAnchorPoint.lAncors, a => System.Math.Abs(a.transform.position.x + 2) < 0.01f);
    }

    [Fact]
    public void CameraFollowsAndTurnsAndTheTailDropsFadingSprites()
    {
        Play.Game();
        // The turn over 10 frames is measured by rotating the x axis by Inverse(before) times the
        // current rotation and taking its Atan2 angle in degrees; at the fresh speed of 0.2 this
        // gives 2.
        Quaternion before = Play.Camera.rotation;
        Play.Frames(10);
        Assert.Equal(Play.Player.position.x, Play.Camera.position.x);
        Assert.Equal(Play.Player.position.y, Play.Camera.position.y);
        Vector3 turned = Quaternion.Inverse(before) * Play.Camera.rotation * new Vector3(1, 0, 0);
        Assert.Equal(10 * CamFollow.CamRotSpeed, System.Math.Atan2(turned.y, turned.x) * 180 / System.Math.PI, 3);

        // More than ten distinct x positions among the suicide objects shows that the tail dropped
        // them along the path, not at one point.
        suicide[] dropped = Object.FindObjectsOfType<suicide>();
        Assert.NotEmpty(dropped);
        Assert.True(dropped.Select(s => s.transform.position.x).Distinct().Count() > 10);
        Play.Frames(1);
        // One frame later the first sprite's alpha is below 1, and within 25 more frames every
        // dropped object compares equal to null.
        Assert.True(dropped[0].GetComponent<SpriteRenderer>().color.a < 1);
        Play.Frames(25);
        Assert.All(dropped, s => Assert.True(s == null));
    }

    [Fact]
    public void TheDeathLaserClearsAnchorsBelowIt()
    {
        // hazards: true leaves SceneEvents enabled, and an anchor 70 units below the player is
        // removed from lAncors and destroyed within one frame.
        Play.Game(hazards: true);
        GameObject low = CreateAnchorPoint.Spawn("node_red", Play.Player.position + new Vector3(0, -70, 0));
        Play.Frames(1);
        Assert.DoesNotContain(low, CreateAnchorPoint.lAncors);
        Assert.True(low == null);
    }

    [Theory]
    [InlineData(null, 0, true)]
    [InlineData("node_shield", 0, false)]
    [InlineData("node_barrier_breacher", 0, false)]
    [InlineData("node_barrier_breacher", 30, true)]
    public void ALaserKillsUnlessShieldedOrInsideTheBreachWindow(string node, int wait, bool dies)
    {
        // A shield or a breacher is taken after a red so that it has a colour to last by; 30
        // frames after the breacher is taken, its window has passed and the laser kills again.
        Play.Game();
        if (node != null)
        {
            Play.Take("node_red");
            Play.Take(node);
        }
        Play.Frames(wait);
        Play.HitByLaser();
        Assert.Equal(dies, movePlayer.dead);
    }

    [Fact]
    public void DeathsSaveAndAddUp()
    {
        Play.Game();
        // Scene 1 was loaded 15 frames ago, so start marks the run's first frame; the saved
        // playtime is counted at 60 frames a second, so 60 frames would add 1.0.
        int start = Play.frames - 15;
        Play.Take("node_red");
        Play.Take("node_plusrotation");
        Play.Frames(20);
        Play.HitByLaser();
        Play.Frames(1);
        float firstTime = PlayerPrefs.GetFloat("playtime");
        Assert.Equal((Play.frames - start) / 60f, firstTime, 0.001);
        string record = ((int)movePlayer.HighestPoint).ToString();
        Assert.Equal(record, SecurePlayerPrefs.GetString("highscore", "huehuehue"));
        // After one death there is one play, two connected nodes (the red and the rotation node)
        // and one colour.
        Assert.Equal((1, 2, 1), (PlayerPrefs.GetInt("playcount"), PlayerPrefs.GetInt("connectednodes"), PlayerPrefs.GetInt("colorsused")));

        // The click's second frame is the new run's first.
        Play.Click("Retry");
        Play.Frames(15);
        // Click's two frames and the 15 that follow give 17 frames, and the first of them belongs
        // to the old run, so the new run has had 16 frames.
        start = Play.frames - 16;
        Play.Take("node_blue");
        Play.HitByLaser();
        Play.Frames(1);
        // Playtime adds the second run onto the first, and the lower second run leaves the stored
        // highscore as it was.
        Assert.Equal(firstTime + (Play.frames - start) / 60f, PlayerPrefs.GetFloat("playtime"), 0.001);
        Assert.Equal(record, SecurePlayerPrefs.GetString("highscore", "huehuehue"));
        Assert.Equal((2, 3, 1), (PlayerPrefs.GetInt("playcount"), PlayerPrefs.GetInt("connectednodes"), PlayerPrefs.GetInt("colorsused")));
    }

    [Fact]
    public void RetryStartsAFreshRun()
    {
        Play.Game();
        Play.Take("node_red");
        Play.Take("node_mirror");
        Play.Take("node_red");
        Play.Take("node_plusrotation");
        // After red, mirror, red and plusrotation the speed is 0.3; Retry must bring back 0.2, an
        // empty activeNodes, colorPath "24", scene 1 and a live player.
        Assert.Equal(0.3f, CamFollow.CamRotSpeed);
        // The Retry button is not drawn while the player is alive.
        Assert.DoesNotContain("Retry", Engine.drawn.Select(d => d.text));
        Play.HitByLaser();
        Play.Click("Retry");
        Assert.Equal(1, Engine.scene);
        Assert.Empty(NodeManager.activeNodes);
        Assert.Equal(0.2f, CamFollow.CamRotSpeed);
        Assert.Equal("24", TailSegment.colorPath);
        Assert.False(movePlayer.dead);
    }

    [Fact]
    public void ADeathWithAnAdDueShowsExactlyOne()
    {
        Play.Game();
        Play.HitByLaser();
        // Both ad flags are forced on after the death: no ad is shown within 50 frames, and
        // exactly one is shown by frame 150.
        movePlayer.displayAd = movePlayer.AdTimer = true;
        int shown = AdNetwork.shown;
        Play.Frames(50);
        Assert.Equal(shown, AdNetwork.shown);
        Play.Frames(100);
        Assert.Equal(shown + 1, AdNetwork.shown);
        Play.Click("Menu");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void TheHighscoreIsEncrypted()
    {
        // Fresh clears the stored prefs; a value reads back only with the password it was stored
        // under, gives null with another password, and TryDecrypt reports false for text that is
        // not base64.
        Play.Fresh();
        SecurePlayerPrefs.SetString("highscore", "17", "huehuehue");
        Assert.Equal("17", SecurePlayerPrefs.GetString("highscore", "huehuehue"));
        Assert.Null(SecurePlayerPrefs.GetString("highscore", "YOUR_PREFS_PASSWORD"));
        Assert.False(new DESEncryption().TryDecrypt("not base64!", "huehuehue", out _));
    }
}
