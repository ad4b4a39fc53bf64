/*
 * Xunit checks of the node system: which colour anchors NodeManager keeps, how the rotation nodes
 * move NodeManager.iRot and CamFollow.CamRotSpeed, how long effects stay in activeNodes, and what
 * the beam does to the player and to nearby anchors. Each test starts a game through Play and
 * catches anchors with Play.Take.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class NodeTests
{
    [Fact]
    public void ColoursAreKeptNewestFirstAndStepTheRotation()
    {
        Play.Game();
        foreach (string colour in new[] { "node_red", "node_blue", "node_red", "node_red" }) Play.Take(colour);
        // Storage keeps only the three newest colours, newest first, so the first red taken drops
        // out.
        Assert.Equal(new[] { "node_red", "node_red", "node_blue" }, NodeManager.Storage);
        // Red, red, blue count 2: two steps up from 1.
        Play.Take("node_plusrotation");
        // The rotation node also empties all three storage slots, and iRot 3 goes with a speed of
        // 0.6.
        Assert.Equal((3, 0.6f), (NodeManager.iRot, CamFollow.CamRotSpeed));
        Assert.Equal(new[] { "", "", "" }, NodeManager.Storage);
        Play.Take("node_red");
        Play.Take("node_plusrotation");
        // With a single red stored, plus and minus rotation each leave iRot at 3.
        Assert.Equal(3, NodeManager.iRot);
        Play.Take("node_minusrotation");
        Assert.Equal(3, NodeManager.iRot);
        foreach (string colour in new[] { "node_green", "node_green", "node_green", "node_minusrotation" }) Play.Take(colour);
        // Three greens and a minus rotation take iRot from 3 to 0 with a speed of -0.1; the same
        // four nodes again take it to -2 with a speed of -0.6.
        Assert.Equal((0, -0.1f), (NodeManager.iRot, CamFollow.CamRotSpeed));
        foreach (string colour in new[] { "node_green", "node_green", "node_green", "node_minusrotation" }) Play.Take(colour);
        Assert.Equal((-2, -0.6f), (NodeManager.iRot, CamFollow.CamRotSpeed));
    }

    [Fact]
    public void EffectsLastByTheirMatchingColours()
    {
        Play.Game();
        Play.Take("node_shield");
        // A shield taken with no stored colour never becomes active.
        Assert.Empty(NodeManager.activeNodes);
        Play.Take("node_red");
        Play.Take("node_shield");
        // With one red, the shield lasts up to 300 frames, and the range allows for the frames
        // Take has already run; two reds give the speedtemper up to 360 frames and the mirror up
        // to 240.
        Assert.InRange(Play.Lasts("node_shield"), 296, 300);
        foreach (string node in new[] { "node_red", "node_red", "node_speedtemper" }) Play.Take(node);
        Assert.InRange(Play.Lasts("node_speedtemper"), 356, 360);
        foreach (string node in new[] { "node_red", "node_red", "node_mirror" }) Play.Take(node);
        Assert.InRange(Play.Lasts("node_mirror"), 236, 240);
    }

    [Fact]
    public void ATakenAgainShieldIsOnlyExtendedAndAMirrorIsReset()
    {
        Play.Game();
        foreach (string node in new[] { "node_red", "node_red", "node_red", "node_shield", "node_red", "node_shield" }) Play.Take(node);
        // A second shield after one more red pushes the total past 420 frames, so it adds to the
        // time left instead of replacing it.
        Assert.True(Play.Lasts("node_shield") > 420);
        foreach (string node in new[] { "node_red", "node_red", "node_mirror", "node_red", "node_mirror" }) Play.Take(node);
        // A second mirror, taken after one red, starts a new time of about 120 frames instead of
        // adding to the time left.
        Assert.InRange(Play.Lasts("node_mirror"), 116, 120);
    }

    [Fact]
    public void ABeamCarriesThePlayerUpAnchorsAndClearsTheColumnAfter()
    {
        // A fixed seed makes the anchors around the beam the same in every run.
        UnityEngine.Random.InitState(1);
        Play.Game();
        Play.Take("node_red");
        float from = Play.Player.position.y;
        Play.Take("node_beam");
        List<GameObject> before = null;
        // before holds the anchors of the last frame in which the beam was still active, and the
        // loop stops after 600 frames at most.
        for (int i = 0; i < 600 && NodeManager.activeNodes.Contains("node_beam"); i++)
        {
            before = CreateAnchorPoint.lAncors.ToList();
            Play.Frames(1);
        }
        Vector3 p = Play.Player.position;
        Assert.True(p.y > from + 25);
        // The column reaches a fifth of GameSize.x to either side of the player and six GameSize.y
        // heights above it; anchors in it before the beam ended must all be gone afterwards.
        bool InColumn(GameObject a) => System.Math.Abs(a.transform.position.x - p.x) <= CamFollow.GameSize.x / 5
            && a.transform.position.y >= p.y && a.transform.position.y <= p.y + CamFollow.GameSize.y * 6;
        Assert.Contains(before, InColumn);
        Assert.DoesNotContain(CreateAnchorPoint.lAncors, a => before.Contains(a) && InColumn(a));
        // With no anchor 5 to 25 units above, the beam waits for one and keeps its time.
        Play.Take("node_red");
        GameObject beam = Play.Take("node_beam");
        // Only the beam anchor itself is left, so Lasts runs while the beam waits, and the player
        // still ends up more than 25 units higher.
        CreateAnchorPoint.lAncors.RemoveAll(a => a != beam);
        from = Play.Player.position.y;
        Play.Lasts("node_beam");
        Assert.True(Play.Player.position.y > from + 25);
    }
}
