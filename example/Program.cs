// Does the Unity player's part: builds the one scene, drives frames and feeds typed input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Reads commands from standard input, one per line, and plays them into the one built scene.
// "press" and "release" set a button and run one frame, "click" hands a pointer click to the named
// object's handlers and runs one frame, and "wait" runs as many 1/50 s frames as fit the seconds.
// After each command of two or more words it prints one status line. Scene holds no state of its
// own: all of it lives in the static engine classes, so Build must run before any command. The
// invariant culture makes float.Parse and the printed numbers use a dot whatever the machine's
// locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene.Build();
// The loop ends at end of input, or as soon as a frame has quit the game, before the next line is
// read.
for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A line of fewer than two words gets no frame and no status. A two-word line with an unknown
    // verb still prints the status, but runs no frame.
    if (w.Length < 2)
        continue;
    if (w[0] == "press" || w[0] == "release")
        Scene.Press(w[1], w[0] == "press");
    else if (w[0] == "click")
        Scene.Click(w[1], w.Length > 2 ? Enum.Parse<PointerEventData.InputButton>(w[2]) : PointerEventData.InputButton.Left);
    else if (w[0] == "wait")
        Scene.Wait(float.Parse(w[1]));
    Console.WriteLine(Scene.Status());
}
if (Application.hasQuit)
    Console.WriteLine("The game quit.");

public static class Scene
{
    /// <summary>
    /// 50 frames per game second.
    /// </summary>
    public const float Step = 1 / 50f;

    // The scene, as Unity's loader makes it from the scene file: build index 0.
    public static void Build()
    {
        // Registering Build as scene 0 lets SceneManager.LoadScene(0) rebuild everything once the
        // frame ends and the objects are cleared; a rebuild registers it again, which only
        // overwrites the entry.
        SceneManager.scenes[0] = Build;
        var title = new GameObject("Title");
        var black = new GameObject("Panel").AddComponent<Image>();
        // Only alpha is set: an opaque panel that starts out hiding the title.
        black.color = new Color { a = 1 };
        Set(title.AddComponent<TitleScr>(), "img", title.AddComponent<Image>(), "panelImg", black, "amount", -0.05f, "fadeSpeed", 0.05f);
        var hint = new GameObject("Hint");
        hint.AddComponent<Text>().text = "Hold Space to walk";
        Set(hint.AddComponent<UITextScr>(), "amount", 0.05f, "fadeSpeed", 0.05f);
        var quit = new GameObject("Quit").AddComponent<CloseByBtn>();
        var credits = new GameObject("Credits");
        var creditsScr = Set(credits.AddComponent<CreditsScr>(), "spr", new[] { new Sprite { name = "credit1" }, new Sprite { name = "credit2" } },
            "img", credits.AddComponent<Image>(), "panelImg", new GameObject("CreditsPanel").AddComponent<Image>(), "amount", 0.05f,
            "fadeSpeed", 0.05f, "panelFadeSpeed", 0.05f, "btn", quit, "waitFor", new[] { 1f, 1.5f, 2f, 2f, 2f, 1f });
        var player = new GameObject("Player");
        var stick = new GameObject("Stick").AddComponent<StickScr>();
        Set(stick, "player", Set(player.AddComponent<PlayerScr>(), "speed", 2f, "stickScr", stick, "anim", player.AddComponent<Animator>(),
            "worldObj", new GameObject("World"), "credits", creditsScr));
    }

    // Sets serialized fields by name, as Unity's loader does.
    static T Set<T>(T script, params object[] fields)
    {
        // Fields come as alternating name and value. A name that is not a non-public instance
        // field of T makes GetField return null, so SetValue throws; an odd count runs past the
        // array.
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
        return script;
    }

    /// <summary>
    /// Throws if no object has the name; an object without a T gives default.
    /// </summary>
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static void Press(string name, bool isDown)
    {
        // The input is set before the frame so that this frame's scripts see GetButtonDown; the
        // frame's end clears it again.
        Input.Set(name, isDown);
        PlayerLoop.Frame(Step);
    }

    // Unity's event system: the object under the pointer gets the click.
    public static void Click(string name, PointerEventData.InputButton button)
    {
        // An unknown name finds no handlers, but the frame still runs.
        foreach (var handler in GameObject.Find(name)?.GetComponents<IPointerClickHandler>() ?? [])
            handler.OnPointerClick(new PointerEventData { button = button });
        PlayerLoop.Frame(Step);
    }

    public static void Wait(float seconds)
    {
        // Wait(1.5) runs 75 frames; Wait(0.01) rounds 0.5 to even, 0, and runs none. Quitting
        // stops it early.
        for (int n = (int)Math.Round(seconds / Step); n > 0 && !Application.hasQuit; n--)
            PlayerLoop.Frame(Step);
    }

    public static float Alpha(string name) => Get<Image>(name).color.a;

    public static string Status()
    {
        var anim = Get<Animator>("Player");
        var credit = Get<Image>("Credits");
        // A credit with no sprite prints "none".
        return $"t={Time.time:0.00} title={Alpha("Title"):0.00} panel={Alpha("Panel"):0.00} hint={Get<Text>("Hint").color.a:0.00} "
            + $"world={GameObject.Find("World").transform.position.x:0.00} walkin={anim.GetBool("walkin")} dyin={anim.GetBool("dyin")} "
            + $"winnin={anim.GetBool("winnin")} creditsPanel={Alpha("CreditsPanel"):0.00} credit={credit.sprite?.name ?? "none"} {credit.color.a:0.00}";
    }
}
