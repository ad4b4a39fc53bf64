/*
 * Drives the engine loop from standard input. Each command sets the pointer and the held, clicked
 * or released flags on Engine, then runs one or more frames. "screen" prints what the last frame's
 * OnGUI recorded, every enabled renderer and the main camera's pose. Scenes are built by
 * Scenes.Build, which Engine.Load calls on every scene change.
 */
using System;
using System.Globalization;
using UnityEngine;

// The host: builds scene 0, then reads one command a line and runs the engine stand-in's frames.
// The pointer stays down from "hold" until "release" or "click".
Engine.BuildScene = Scenes.Build;
// The pointer starts at the screen's centre, 540, 960 on the stub's default 1080 by 1920 screen. A
// "hold" without coordinates keeps whatever pointer the last command left.
Engine.pointer = new Vector2(Screen.width / 2f, Screen.height / 2f);
Engine.Load(0);
string line;
// The loop ends at the end of input or once running is false, which "quit" or Application.Quit can
// set.
while (Engine.running && (line = Console.ReadLine()) != null)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // An empty line splits into no words, so it is mapped to "" rather than indexing word[0].
    switch (word.Length == 0 ? "" : word[0])
    {
        case "frames":
            Frames(int.Parse(word[1]));
            break;
        case "click":
            // A click is a press and release within one frame, so held is cleared and any hold in
            // progress ends.
            Engine.pointer = Point(word, 1);
            Engine.held = false;
            Engine.clicked = true;
            Engine.Frame();
            break;
        case "hold":
            // Coordinates are used only when both are given: "hold 30 100 200" has four words and
            // moves the pointer, while "hold 30" keeps it.
            if (word.Length > 3) Engine.pointer = Point(word, 2);
            Engine.held = true;
            Frames(int.Parse(word[1]));
            break;
        case "release":
            Engine.held = false;
            Engine.released = true;
            Engine.Frame();
            break;
        case "screen":
            PrintScreen();
            break;
        case "quit":
            Engine.running = false;
            break;
        case "":
            break;
        default:
            Console.WriteLine("commands: frames N | click X Y | hold N [X Y] | release | screen | quit");
            break;
    }
}
// The engine saves the settings when the program ends.
PlayerPrefs.Save();

static void Frames(int n)
{
    // Stops early once a frame clears running, so the frames after a quit button are not run.
    for (int i = 0; i < n && Engine.running; i++) Engine.Frame();
}

// Invariant culture makes "12.5" parse the same under any machine locale.
static Vector2 Point(string[] word, int at) => new Vector2(float.Parse(word[at], CultureInfo.InvariantCulture), float.Parse(word[at + 1], CultureInfo.InvariantCulture));

static void PrintScreen()
{
    Console.WriteLine("scene " + Engine.scene);
    foreach (Drawn d in Engine.drawn)
        Console.WriteLine(d.kind == "label" ? $"label \"{d.text}\" at {d.rect} colour {d.color}"
            : d.kind == "texture" ? $"texture {d.image} {d.rect} colour {d.color}"
            : $"{d.kind} {d.rect}" + (d.image == null ? "" : " image " + d.image) + (string.IsNullOrWhiteSpace(d.text) ? "" : $" text \"{d.text}\""));
    foreach (Renderer r in UnityEngine.Object.FindObjectsOfType<Renderer>())
    {
        if (!r.enabled) continue;
        if (r is SpriteRenderer s) Console.WriteLine($"sprite {r.name} image {s.sprite?.name} at {r.transform.position} size {r.bounds.size} colour {s.color}");
        else if (r is LineRenderer l) Console.WriteLine($"line {r.name} from {l.positions[0]} to {l.positions[1]}");
        else Console.WriteLine($"trail {r.name} at {r.transform.position}");
    }
    Camera camera = Camera.main;
    if (camera == null) return;
    // Turns the x axis by the camera's rotation and takes its angle in the xy plane. Atan2 gives
    // -180 to 180, and adding 360 then taking % 360 maps this into 0 to 360, so -10 prints as
    // 350.0. After 100 frames at CamFollow's 0.2 degrees a frame, right is about (cos 20°, sin
    // 20°) and 20.0 is printed.
    Vector3 right = camera.transform.rotation * new Vector3(1, 0, 0);
    double angle = (Math.Atan2(right.y, right.x) * 180 / Math.PI + 360) % 360;
    Console.WriteLine($"camera at {camera.transform.position} angle {angle:0.0}");
}
