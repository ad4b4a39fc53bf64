using System.Linq;
using UnityEngine;
using Xunit;

// Statics carry over between tests, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does: scenes from Scenes, frames from the engine's loop.</summary>
static class Play
{
    public static int frames;

    // A fresh start with no saved settings (statics reset as in a new process).
    public static void Fresh()
    {
        PlayerPrefs.DeleteAll();
        movePlayer.Reset();
        NodeManager.Reset();
        NodeManager.ColorCounter = 0;
        Engine.running = true;
        Engine.held = false;
        Engine.BuildScene = Scenes.Build;
    }

    // The menu runs a frame, as at every start, then scene n is opened.
    public static void Open(int scene)
    {
        Engine.Load(0);
        Frames(1);
        if (scene != 0) Engine.Load(scene);
    }

    public static void Start(int scene)
    {
        Fresh();
        Open(scene);
    }

    // A game with its start delay over; hazards off unless asked for.
    public static void Game(bool hazards = false)
    {
        Start(1);
        Frames(1);
        Object.FindObjectsOfType<SceneEvents>()[0].enabled = hazards;
        Frames(14);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++, frames++) Engine.Frame();
    }

    // Clicks the button showing this image or text, then runs a frame to show the result.
    public static void Click(string name)
    {
        Rect r = Engine.drawn.First(d => d.image == name || d.text == name).rect;
        Engine.pointer = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
        Engine.clicked = true;
        Frames(2);
    }

    public static void Hold(int n)
    {
        Engine.held = true;
        Frames(n);
    }

    public static void Release()
    {
        Engine.held = false;
        Engine.released = true;
        Frames(1);
    }

    public static string[] Labels => Engine.drawn.Where(d => d.kind == "label").Select(d => d.text).ToArray();
    public static Transform Player => Object.FindObjectsOfType<movePlayer>()[0].transform;
    public static Transform Camera => UnityEngine.Camera.main.transform;

    // Lets the player catch an anchor of this kind, placed ahead and beside its path, then let go.
    public static GameObject Take(string kind)
    {
        foreach (GameObject a in CreateAnchorPoint.lAncors) Object.Destroy(a);
        CreateAnchorPoint.lAncors.Clear();
        Vector3 ahead = movePlayer.dir.normalized;
        GameObject anchor = CreateAnchorPoint.Spawn(kind, Player.position + ahead * 2 + Quaternion.AngleAxis(90, Vector3.forward) * ahead * 1.5f);
        for (int i = 0; i < 60 && !movePlayer.bSpin; i++) Hold(1);
        Assert.True(movePlayer.bSpin);
        Release();
        return anchor;
    }

    // Puts the mobile laser where the player flies to in the next frame, and runs it.
    public static void HitByLaser()
    {
        Object.FindObjectsOfType<BoxCollider2D>().First(c => c.GetComponent<SpriteRenderer>().sprite.name == "mobilelaser").transform.position
            = Player.position + movePlayer.dir.normalized * movePlayer.speed;
        Frames(1);
    }

    // Frames until the effect leaves the active nodes.
    public static int Lasts(string node)
    {
        int start = frames;
        while (NodeManager.activeNodes.Contains(node) && frames - start < 1200) Frames(1);
        return frames - start;
    }
}
