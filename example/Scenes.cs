/*
 * Scenes.Build is the builder that the host hands to the engine: Engine.Load destroys the old
 * scene and calls it with the scene number, and Build runs one method per scene. Those methods
 * create objects, add scripts and fill the public fields the scripts read, through the helpers at
 * the end. SpriteObject makes a sprite sized to its texture, Child parents an object at a local
 * offset, Blank and Load give textures, and Style wraps a texture as a button background. A number
 * outside 0 to 5 builds nothing, leaving the scene empty.
 */
using UnityEngine;

/// <summary>
/// Builds the game's scenes in code, as the engine's scene files would: the objects, their scripts
/// and the inspector values that the scripts expect. Art that the scripts do not load by path is a
/// blank placeholder texture.
/// </summary>
public static class Scenes
{
    public static void Build(int scene)
    {
        // These numbers are the ones scripts pass to Application.LoadLevel; GameGUI uses 1 for
        // Retry and 0 for Menu.
        switch (scene)
        {
            case 0: Menu(); break;
            case 1: Game(); break;
            case 2: Options(); break;
            case 3: Stats(); break;
            case 4: Help(); break;
            case 5: Credits(); break;
        }
    }

    static void Menu()
    {
        // An orthographic size of 5 shows 10 world units from bottom to top.
        MainCamera(5);
        var menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        menu.btn1Style = Style(Blank("play"));
        menu.btn2Style = Style(Blank("options"));
        menu.btn3Style = Style(Blank("stats"));
        menu.btn4Style = Style(Blank("quit"));
        menu.btnFBStyle = Style(Blank("social_fb"));
        menu.btnYTStyle = Style(Blank("social_yt"));
        menu.btnTWStyle = Style(Blank("social_tw"));
        SpriteObject("background", Blank("menu_background", 540, 960)).AddComponent<MenuBackground>();
    }

    static void Game()
    {
        // The stub engine calls scripts in the order in which objects were made and components
        // were added. On the player, movePlayer therefore runs each frame before Collision,
        // GameGUI and SceneEvents.
        GameObject player = SpriteObject("player", Blank("player", 50, 50));
        player.AddComponent<LineRenderer>();
        player.AddComponent<TrailRenderer>();
        player.AddComponent<CircleCollider2D>();
        var move = player.AddComponent<movePlayer>();
        player.AddComponent<Collision>();
        player.AddComponent<GameGUI>();
        player.AddComponent<SceneEvents>();
        // Three small sprites on the player that show the tail's colours.
        move.anchor1 = Child(player, SpriteObject("anchor1", Load("tail_22")), new Vector3(-0.1f, -0.1f, 0));
        move.anchor2 = Child(player, SpriteObject("anchor2", Load("tail_23")), new Vector3(0, -0.1f, 0));
        move.anchor3 = Child(player, SpriteObject("anchor3", Load("tail_24")), new Vector3(0.1f, -0.1f, 0));

        // The quad sits 0.4 below the player's centre. The three tail objects under it, at zero
        // offset, share its position.
        GameObject quad = Child(player, SpriteObject("quad", Blank("tail_quad", 20, 20)), new Vector3(0, -0.4f, 0));
        quad.AddComponent<CreateTail>();
        Child(quad, new GameObject("tail offset"), Vector3.zero).AddComponent<TailTrailOffset>();
        Child(quad, new GameObject("tail sine"), Vector3.zero).AddComponent<TailTrailSine>();
        Child(quad, new GameObject("tail segment"), Vector3.zero).AddComponent<TailSegment>();

        // NodeManager is made after the player, so its Start and Update run after the player's
        // scripts in the same frame.
        var nodes = new GameObject("NodeManager").AddComponent<NodeManager>();
        nodes.quad = quad;
        nodes.player = player;
        // Shield and beam are children at zero offset, so they stay centred on the player as it
        // moves.
        nodes.shield = Child(player, SpriteObject("shield", Blank("shield", 100, 100)), Vector3.zero);
        nodes.shield.AddComponent<AudioSource>();
        nodes.beamPic = Child(player, SpriteObject("beamPic", Blank("beam", 100, 300)), Vector3.zero);
        // trailGO is not parented, so it does not move with the player.
        nodes.trailGO = new GameObject("trailGO");
        nodes.trailGO.AddComponent<TrailRenderer>();

        // CreateAnchorPoint reads the player's height in its Start, so the player must be assigned
        // here, before the first frame.
        new GameObject("CreateAnchorPoint").AddComponent<CreateAnchorPoint>().player = player;
        SpriteObject("highscoreLine", Blank("highscore_line", 566, 4)).AddComponent<highscoreLine>();
        // Made last, so that it follows the player's position of the same frame.
        MainCamera(10).gameObject.AddComponent<CamFollow>().player = player;
    }

    static void Options()
    {
        var options = new GameObject("OptionsMenu").AddComponent<OptionsMenu>();
        // The four toggle styles start from their "on" art, loaded from Materials/. The other
        // buttons get placeholders.
        options.btnStyleSound = Style(Load("sound_on"));
        options.btnStyleVib = Style(Load("vibrate_on"));
        options.btnStyleTail = Style(Load("tail_on"));
        options.btnStyleVoice = Style(Load("voice_on"));
        options.btnStyleAds = Style(Blank("ads"));
        options.btnStyleHelp = Style(Blank("help"));
        options.btnStyleCred = Style(Blank("credits"));
        options.btnStyleRtn = Style(Blank("return"));
        options.btnStyleDon = Style(Blank("donate"));
    }

    static void Stats()
    {
        // Stats builds no camera, so "screen" prints no camera line for it.
        new GameObject("statsManager").AddComponent<statsManager>().btnRtnStyle = Style(Blank("return"));
    }

    static void Help()
    {
        Camera camera = MainCamera(5);
        SpriteObject("help page", Blank("help_page", 540, 3000));
        // Help's Instr gets arrows turned on and the scene's camera in myCam. Credits' Instr gets
        // intru false and no myCam.
        Instructions(SpriteObject("help frame", Blank("help_frame", 540, 960)), true).myCam = camera;
    }

    static void Credits()
    {
        MainCamera(5);
        Instructions(new GameObject("Instr"), false);
        SpriteObject("credits page", Blank("credits_page", 540, 2000)).AddComponent<scroll>();
    }

    /// <summary>
    /// Returns the Instr so that the caller can set further fields, such as myCam.
    /// </summary>
    static Instr Instructions(GameObject go, bool arrows)
    {
        var instr = go.AddComponent<Instr>();
        instr.intru = arrows;
        instr.btnStyleRtn = Style(Blank("return"));
        instr.btnUp = Style(Blank("arrow_up"));
        instr.btnDown = Style(Blank("arrow_down"));
        return instr;
    }

    static Camera MainCamera(float size)
    {
        var go = new GameObject("Main Camera");
        // A z of -10 keeps the camera in front of sprites at z 0.
        go.transform.position = new Vector3(0, 0, -10);
        var camera = go.AddComponent<Camera>();
        camera.orthographicSize = size;
        return camera;
    }

    static GameObject SpriteObject(string name, Texture2D texture)
    {
        var go = new GameObject(name);
        // The rect covers the whole texture and the pivot is its centre, so the object's position
        // is the sprite's centre.
        go.AddComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        return go;
    }

    static GameObject Child(GameObject parent, GameObject child, Vector3 localPosition)
    {
        // The local position is set after parenting, so it is the offset from the parent whether
        // parenting keeps local or world values.
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    /// <summary>
    /// Textures default to 128 by 128. Their name is what "screen" prints as image.
    /// </summary>
    static Texture2D Blank(string name, int width = 128, int height = 128) => new Texture2D(width, height) { name = name };
    /// <summary>
    /// Art is looked up under Materials/, the same folder from which CreateAnchorPoint.Spawn loads
    /// node sprites.
    /// </summary>
    static Texture2D Load(string name) => (Texture2D)Resources.Load("Materials/" + name);
    /// <summary>
    /// The nested initializer sets background on the style's existing normal state rather than on a
    /// new one.
    /// </summary>
    static GUIStyle Style(Texture2D background) => new GUIStyle { normal = { background = background } };
}
