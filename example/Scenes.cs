/*
 * Builds each scene's objects in code. Register hands Engine one builder per scene number, and
 * each builder creates objects, wires its scripts' fields and attaches sprites, colliders, bodies
 * and text through the small helpers. Round and Help share Board, which makes the camera with its
 * looper and cleaner, the walls, the three chips and the bricks. Round adds the controller,
 * interface and player, and Help a demo, while Menu lays out its own chips and bricks with other
 * scripts. Objects are later reached by name through GameObject.Find, so the names here must match
 * what the scripts and Program look up.
 */
using UnityEngine;

/// <summary>
/// The host's part that Unity's scene files would do: builds the game's three scenes with its own
/// components. Sprites are blank placeholders named after their field.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These are the scene numbers Register and Engine.Load use. Program starts at Menu unless
    /// given another.
    /// </summary>
    public const int Menu = 0, Round = 1, Help = 2;

    // The board's colours from the bottom row up, columns x -1.82, 0 and 1.82 (B blue, R red, Y yellow).
    static readonly string[] pattern = { "YRB", "RYY", "BRY", "BBR", "BBR", "BYY", "BYY", "RRB", "RRB", "YBR" };

    public static void Register()
    {
        Engine.Register(Menu, BuildMenu);
        Engine.Register(Round, BuildRound);
        Engine.Register(Help, BuildHelp);
    }

    /// <summary>
    /// The parent is set first, so x, y and z are relative to it when one is given.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static Sprite Art(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// Each renderer gets its own new sprite. Only the name ties sprites together, and the name is
    /// what Program.Show prints and counts.
    /// </summary>
    static SpriteRenderer Show(GameObject go, string sprite)
    {
        var r = go.AddComponent<SpriteRenderer>();
        r.sprite = Art(sprite);
        return r;
    }

    /// <summary>
    /// Width and height reach only box and polygon colliders. Any other Collider2D is added with
    /// its defaults.
    /// </summary>
    static T Box<T>(GameObject go, float w, float h, bool trigger = false) where T : Collider2D, new()
    {
        var c = go.AddComponent<T>();
        c.isTrigger = trigger;
        if (c is BoxCollider2D box) box.size = new Vector2(w, h);
        if (c is PolygonCollider2D polygon) polygon.size = new Vector2(w, h);
        return c;
    }

    static Rigidbody2D Body(GameObject go, float gravityScale, float drag, bool kinematic = false)
    {
        var b = go.AddComponent<Rigidbody2D>();
        b.gravityScale = gravityScale;
        b.drag = drag;
        b.isKinematic = kinematic;
        return b;
    }

    static GameObject Text(string name, float x, float y, string text)
    {
        var go = Make(name, x, y);
        var t = go.AddComponent<GUIText>();
        t.text = text;
        t.fontSize = 32;
        t.pixelOffset = new Vector2(0, 40);
        go.AddComponent<ResponsiveText>();
        return go;
    }

    static GameObject Button(string name, float x, float y, float z, GameObject parent = null)
    {
        var go = Make(name, x, y, z, parent);
        Show(go, name);
        Box<PolygonCollider2D>(go, 1.5f, 0.8f);
        return go;
    }

    /// <summary>
    /// Walls sit on layer 9 and chips on layer 8. A null displacement, as in the menu, leaves the
    /// wall without WallMovement, while Board gives the side walls 0 and the top wall 5.
    /// </summary>
    static void Wall(string name, float x, float y, float w, float h, float? displacement)
    {
        var go = Make(name, x, y);
        go.layer = 9;
        Box<BoxCollider2D>(go, w, h);
        if (displacement.HasValue) go.AddComponent<WallMovement>().displacement = displacement.Value;
    }

    /// <summary>
    /// Fading objects are passed to Engine.Prefab and given FadeInOut and a sprite of their own
    /// name. Rising ones also get a body with no gravity and drag 2, and GameMessaBehavior.
    /// </summary>
    static GameObject Fading(string name)
    {
        var go = Engine.Prefab(new GameObject(name));
        Show(go, name);
        go.AddComponent<FadeInOut>();
        return go;
    }

    static GameObject Rising(string name)
    {
        GameObject go = Fading(name);
        Body(go, 0, 2);
        go.AddComponent<GameMessaBehavior>();
        return go;
    }

    static GameObject Chip(string name, float x, float y)
    {
        var go = Make(name, x, y);
        go.layer = 8;
        Show(go, "idle");
        go.AddComponent<CircleCollider2D>().radius = 0.3f;
        Body(go, 0, 1);
        return go;
    }

    /// <summary>
    /// Chips and board bricks each get two AudioSource components, both left at their defaults.
    /// </summary>
    static void Sounds(GameObject go)
    {
        go.AddComponent<AudioSource>();
        go.AddComponent<AudioSource>();
    }

    static void Board()
    {
        // Made first because the effect fields of the chips and bricks below point at them.
        GameObject hit = Fading("hit"), miss = Fading("miss"), plusOne = Rising("plusOne");

        var camera = Make("Main Camera", 0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMovement>();
        // Looper and cleaner are children of the camera, so they keep their offsets as it moves,
        // with the cleaner 7 units under it. Both are kinematic trigger bodies.
        var looper = Make("BGlooper", 0, 0, 0, camera);
        Box<BoxCollider2D>(looper, 6, 10, true);
        Body(looper, 0, 0, true);
        looper.AddComponent<BGlooper>().empty = Engine.Prefab(new GameObject("empty"));
        var cleaner = Make("Cleaner", 0, -7, 0, camera);
        Box<BoxCollider2D>(cleaner, 6, 2, true);
        Body(cleaner, 0, 0, true);
        cleaner.AddComponent<CleanerBehavior>();

        Wall("wallLeft", -2.8f, 0, 0.2f, 10, 0);
        Wall("wallRight", 2.8f, 0, 0.2f, 10, 0);
        Wall("wallUp", 0, 5, 6, 0.2f, 5);

        // The same three chips at the same positions as the menu, but driven by the
        // ButtonController family of scripts and sharing the board's hit and miss effects.
        foreach (var (name, x, y, color) in new[] {
            ("Blue", 0f, -4f, ButtonController.GameObjectColor.blue),
            ("Yellow", -1.2f, -2.5f, ButtonController.GameObjectColor.yellow),
            ("Red", 1.2f, -2.5f, ButtonController.GameObjectColor.red) })
        {
            GameObject chip = Chip(name, x, y);
            chip.AddComponent<ButtonController>().color = color;
            chip.AddComponent<ButtonMoveStateController>();
            chip.AddComponent<ButtonSelectionStateController>();
            var effects = chip.AddComponent<ButtonEffectsController>();
            effects.hit = hit;
            effects.miss = miss;
            effects.idle = Art("idle");
            effects.moving = Art("moving");
            effects.dead = Art("dead");
            effects.selected = Art("selected");
            chip.AddComponent<DragGestureRecognizer>();
            chip.AddComponent<TargetRenderer>();
            chip.AddComponent<LineRenderer>();
            Sounds(chip);
        }

        // Templates that BGlooper clones, off the board so that nothing cleans them.
        foreach (var (name, color) in new[] {
            ("BlueBrick", ButtonController.GameObjectColor.blue),
            ("RedBrick", ButtonController.GameObjectColor.red),
            ("YellowBrick", ButtonController.GameObjectColor.yellow) })
        {
            // Built before the placing loop below, which finds them by name. Their z of 1 matches
            // the placed bricks.
            var brick = Make(name, 10, 0, 1);
            Show(brick, "off");
            Box<BoxCollider2D>(brick, 1.7f, 0.85f, true);
            brick.AddComponent<SpotController>().color = color;
            var effects = brick.AddComponent<SpotEffectsController>();
            effects.on = Art("on");
            effects.off = Art("off");
            effects.collected = Art("collected");
            effects.plusOne = plusOne;
            Sounds(brick);
        }
        for (int row = 0; row < pattern.Length; row++)
        {
            for (int column = 0; column < 3; column++)
            {
                string template = pattern[row][column] == 'B' ? "BlueBrick" : pattern[row][column] == 'R' ? "RedBrick" : "YellowBrick";
                // GameObject.Find returns the first object with the name, which is the template,
                // since clones get (Clone) added to their name. The ten rows give thirty bricks.
                Object.Instantiate(GameObject.Find(template), new Vector3(-1.82f + 1.82f * column, -4.24f + 0.91f * row, 1), Quaternion.identity);
            }
        }

        Text("Score", 0.1f, 0.95f, "0");
        Text("Moves", 0.8f, 0.95f, "6x");
    }

    static void BuildRound()
    {
        // Made first, so that its LateUpdate judges the round before the chips report their rest
        // in theirs, and a brick collected on the last move refunds it in time.
        var controller = new GameObject("GameController");
        Board();
        var game = controller.AddComponent<GameController>();
        game.timeOut = Rising("timeOut");
        var combo = new GameObject("combo");
        Show(combo, "combo");
        combo.AddComponent<ComboController>();
        var comboText = Make("comboText", 0, 0, 0, combo);
        comboText.AddComponent<GUIText>();
        comboText.AddComponent<ComboTextController>();
        // The combo object and its child text are built whole, then passed to Engine.Prefab as the
        // template GameController holds.
        game.combo = Engine.Prefab(combo);
        controller.AddComponent<Interstitial>();
        controller.AddComponent<AudioSource>();
        controller.AddComponent<PlayBackController>();

        Text("MaxScore", 0.5f, 0.6f, "BEST: 0");
        var camera = GameObject.Find("Main Camera");
        // The interface pieces are children of the camera at z -1, so they move with it.
        Button("play", -1, -1, -1, camera);
        Button("help", 1, -1, -1, camera);
        Show(Make("gameover", 0, 1, -1, camera), "gameover");
        var status = Make("statusbar", 0, 4.6f, -1, camera);
        Show(status, "statusbar");
        var timer = Make("timer", 0, 0, 0, status);
        timer.AddComponent<TimerRenderer>();
        timer.AddComponent<LineRenderer>();
        var bar = Make("bar_strength", 0, -4.74f, -1, camera);
        Box<BoxCollider2D>(bar, 5.26f, 0.2f);
        bar.AddComponent<LineRenderer>();
        bar.AddComponent<ForceRenderer>();

        var player = new GameObject("Player");
        player.AddComponent<MouseDrag>();
        player.AddComponent<LaserRenderer>();
        player.AddComponent<LineRenderer>();

        // The black brick is a prefab with a default Rigidbody2D, and MoveableBrickGen receives
        // only its Transform.
        var blackBrick = Engine.Prefab(new GameObject("blackBrick"));
        Show(blackBrick, "blackBrick");
        Box<BoxCollider2D>(blackBrick, 0.6f, 0.3f);
        blackBrick.AddComponent<Rigidbody2D>();
        blackBrick.AddComponent<MoveableBrickBehavior>();
        new GameObject("MoveableBrickGenerator").AddComponent<MoveableBrickGen>().brick = blackBrick.transform;
    }

    static void BuildHelp()
    {
        // Help reuses the board but has no GameController, player or moving bricks, and Demo gets
        // its own hit effect.
        Board();
        var demo = new GameObject("Demo");
        demo.AddComponent<Demo>().hit = Fading("hit");
        demo.AddComponent<PlayBackController>();
        Button("back", 2, -4.3f, -1, GameObject.Find("Main Camera"));
    }

    static void BuildMenu()
    {
        // The menu makes its own hit and miss effects and adds no camera scripts. It also adds a
        // bottom wall that the board lacks, and none of its four walls has WallMovement.
        GameObject hit = Fading("hit"), miss = Fading("miss");
        Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
        Button("play", 0, 2, -1);
        Button("help", 0, 1, -1);
        var menu = new GameObject("Menu");
        menu.AddComponent<PlayBackController>();
        menu.AddComponent<Ads>();
        menu.AddComponent<InterstitialOnLoad>();

        Wall("wallLeft", -2.8f, 0, 0.2f, 10, null);
        Wall("wallRight", 2.8f, 0, 0.2f, 10, null);
        Wall("wallUp", 0, 5, 6, 0.2f, null);
        Wall("wallDown", 0, -5, 6, 0.2f, null);
        new GameObject("Player").AddComponent<MouseDrag>();
        Text("Moves", 0.8f, 0.95f, "6x");

        foreach (var (name, x, y) in new[] { ("Blue", 0f, -4f), ("Yellow", -1.2f, -2.5f), ("Red", 1.2f, -2.5f) })
        {
            // Menu chips use SpotSelect and SpotMove in place of the ButtonController scripts, and
            // start with hasHitTheLastTarget set.
            GameObject chip = Chip(name, x, y);
            var select = chip.AddComponent<SpotSelect>();
            select.selected = Art("selected");
            select.idle = Art("idle");
            var move = chip.AddComponent<SpotMove>();
            move.dead = Art("dead");
            move.idle = Art("idle");
            move.hit = hit;
            move.miss = miss;
            move.hasHitTheLastTarget = true;
            Sounds(chip);
        }
        // Each colour gets a MenuSpotBehavior brick at y 0.31 and a BrickBehavior brick at y -0.6,
        // named BlueBrick and BlueBrick 2 and so on. Their sprite takes the colour in lower case.
        foreach (var (colour, x) in new[] { ("Blue", -1.82f), ("Red", 0f), ("Yellow", 1.82f) })
        {
            var spot = Make(colour + "Brick", x, 0.31f, 1);
            Show(spot, colour.ToLower());
            Box<BoxCollider2D>(spot, 1.7f, 0.85f, true);
            Light(spot.AddComponent<MenuSpotBehavior>());
            var brick = Make(colour + "Brick 2", x, -0.6f, 1);
            Show(brick, colour.ToLower());
            Box<BoxCollider2D>(brick, 1.7f, 0.85f, true);
            Light(brick.AddComponent<BrickBehavior>());
            brick.AddComponent<AudioSource>();
        }
        Show(Make("arrow", 0, 0, -1), "arrow").gameObject.AddComponent<MouseDirection>();
    }

    // The light sprites of MenuSpotBehavior and BrickBehavior, which name them alike.
    static void Light(MonoBehaviour light)
    {
        // Both scripts must declare all seven names as public instance fields, and each field is
        // set to a new sprite named after it.
        foreach (string field in new[] { "blue", "blueUp", "yellow", "yellowUp", "red", "redUp", "sCollected" })
            light.GetType().GetField(field).SetValue(light, Art(field));
    }
}
