// The start: does the engine's part for the scripts in src/, and no more. Scenes are not written, so each
// is built here in code, with its fields wired to blank placeholders (art and sound) as the scene would.
// It runs frames, opens the scene that Application.LoadLevel asks for and reads a user's taps from
// standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// One frame is a thirtieth of a second, and Time.deltaTime in every frame is exactly this
    /// value, so "wait 1" steps t through 0, 1/30, and so on while t &lt; 1, which is about 30
    /// frames (float rounding can add one), before the frame that Run adds after every command.
    /// </summary>
    const float Step = 1 / 30f;
    const string Help = "type <object> <method> [number], <object> <field> <value>, wait <seconds> or show <object>";
    // The levels' data, shared by the level cards and the levels; levels 11-20 reuse 1-10.
    static readonly int[] Targets = { 3, 3, 4, 4, 5, 5, 6, 6, 7, 7 }, Arrows = { 5, 5, 6, 6, 7, 7, 8, 8, 9, 9 };
    /// <summary>
    /// The last text printed for each text component, so Report prints only changes; Open clears it
    /// because the old scene's components are gone.
    /// </summary>
    static readonly Dictionary<Component, string> shown = new Dictionary<Component, string>();

    public static void Main()
    {
        // Each line of standard input becomes one command, until input ends and ReadLine returns
        // null.
        Console.WriteLine(Help);
        Start("Menu");
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    public static void Start(string scene)
    {
        // One frame lets the new scene's scripts run Awake and Start before its texts are printed.
        Open(scene);
        Frame();
        Report();
    }

    public static void Run(string line)
    {
        // Repeated spaces give no empty words, and a blank line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            if (words[0] == "wait" && words.Length == 2)
                for (float t = 0; t < float.Parse(words[1], CultureInfo.InvariantCulture); t += Step) Frame();
            else if (words[0] == "show" && words.Length == 2) Show(Find(words[1]));
            else Use(words);
            // Every command, including show, is followed by one frame and a report, so what a tap
            // sets off in Update shows at once.
            Frame();
            Report();
        }
        catch (Exception e)
        {
            // The exception is reported and input goes on, but anything the command changed before
            // it threw stays changed.
            Console.WriteLine("cannot: " + e.Message);
        }
    }

    // An object by its name or the end of its path, such as Level3/BtnPlay; inactive ones too.
    public static GameObject Get(string path) => Engine.Objects.Find(o => ("/" + Path(o.transform)).EndsWith("/" + path));

    /// <summary>
    /// Matching is by path suffix in creation order, so "BtnPlay" alone in ThemeSel gives Level1's
    /// button; "Level3/BtnPlay" is needed for another card.
    /// </summary>
    static GameObject Find(string path) => Get(path) ?? throw new ArgumentException("no object " + path + " in this scene");

    /// <summary>
    /// The names of the ancestors, root first, are joined with slashes, as in
    /// "Tween_LS1/SetPosObj/Level3/BtnPlay".
    /// </summary>
    static string Path(Transform t) => t.parent is null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;

    static void Frame()
    {
        Engine.Frame(Step);
        // A loop, because a scene opened here may ask for another in its first frame: "Loading"
        // runs LoadingManager.Start, which asks for LoadingManager.SceneName, so one call can go
        // from Menu through Loading to Theme1.
        while (Engine.NextScene != null)
        {
            string scene = Engine.NextScene;
            // Cleared before Open, so that a request made during the new scene's frame is seen by
            // the next loop test and not lost.
            Engine.NextScene = null;
            Open(scene);
            Engine.Frame(Step);
        }
    }

    // A tap on a button wired to a public method, or a public field set as in the inspector.
    static void Use(string[] words)
    {
        if (words.Length < 2) throw new ArgumentException(Help);
        GameObject target = Find(words[0]);
        // Inactive objects can be found, so show works on them, but they cannot be tapped; a
        // hidden parent also counts.
        if (!target.activeInHierarchy) throw new ArgumentException(words[0] + " is not shown");
        // Components are tried in the order they were added, Transform first, and the first match
        // wins. A method with as many parameters as there are words left is tried before a field.
        foreach (Component c in target.components)
        {
            MethodInfo method = c.GetType().GetMethod(words[1]);
            ParameterInfo[] parameters = method?.GetParameters();
            // For example, "LanguageHandler ChangeLanguage 1" finds one parameter and one word and
            // calls ChangeLanguage(1), which hands "Deutsch" to every observer.
            if (method != null && parameters.Length == words.Length - 2)
            {
                method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, parameters.Select((p, i) => Value(p.ParameterType, words[i + 2])).ToArray(), null);
                return;
            }
            FieldInfo field = c.GetType().GetField(words[1]);
            // A field takes exactly one value word.
            if (field != null && words.Length == 3)
            {
                field.SetValue(c, Value(field.FieldType, words[2]));
                return;
            }
        }
        throw new ArgumentException(words[0] + " has no method " + words[1] + " with " + (words.Length - 2) + " number(s), nor such a field");
    }

    static object Value(Type type, string text) =>
        type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

    static void Show(GameObject o)
    {
        // It shows the object's own active flag, not the one inherited from its parents, and its
        // world position.
        Console.WriteLine(Path(o.transform) + ": active " + o.activeSelf + ", position " + o.transform.position + ", scale " + o.transform.localScale);
        // Only public instance fields are listed, one line for each component other than
        // Transform.
        foreach (Component c in o.components.Where(c => !(c is Transform)))
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields().Where(f => !f.IsStatic).Select(f => f.Name + " " + Describe(f.GetValue(c)))));
    }

    static string Describe(object value) =>
        value is UnityEngine.Object o ? o.name : value is Array a ? "[" + string.Join(", ", a.Cast<object>().Select(Describe)) + "]" : value?.ToString() ?? "none";

    // Prints the texts on screen that changed since the last line.
    static void Report()
    {
        // Inactive objects are included, so hidden texts print too.
        foreach (GameObject o in Engine.Objects)
            foreach (Component c in o.components)
            {
                // Components that are not Text, TextMesh or GUIText give null and are skipped.
                string text = c is Text t ? t.text : c is TextMesh m ? m.text : (c as GUIText)?.text;
                // A component seen for the first time, or one whose text differs from the last
                // printed, is printed. A text set to null prints nothing and keeps its old entry.
                if (text != null && (!shown.TryGetValue(c, out string old) || old != text))
                {
                    shown[c] = text;
                    Console.WriteLine("  " + Path(o.transform) + ": " + text);
                }
            }
    }

    static void Open(string scene)
    {
        // This drops every object and pending Invoke of the old scene, so nothing of it gets
        // frames again.
        Engine.CloseScene();
        shown.Clear();
        Console.WriteLine("scene: " + scene);
        switch (scene)
        {
            case "Menu": Menu(); break;
            case "Loading": Make<LoadingManager>(); break;
            case "ThemeSel": ThemeSel(); break;
            case "FaceCapture": Console.WriteLine("FaceCapture holds none of this code's scripts: the face capture is not part of it"); break;
            // The four theme scenes are built alike; only the practice scene adds the practice
            // parts.
            case MyGamePrefs.Theme1Scene: case MyGamePrefs.Theme2Scene: case MyGamePrefs.Theme3Scene: case MyGamePrefs.Theme4Scene: Level(false); break;
            case MyGamePrefs.ThemePraciceScene: Level(true); break;
            // An unknown name leaves an empty scene.
            default: Console.WriteLine("there is no scene " + scene); break;
        }
    }

    static void Menu()
    {
        // Objects get Awake, Start and Update in the order in which they are made here.
        Tween_GameMode mode = Make<Tween_GameMode>();
        Tween_Credits credits = Make<Tween_Credits>();
        Closed(mode.Panel_Pack, mode.Btn_Close, credits.Panel_Pack, credits.Btn_Close);
        Closed(mode.Packs);
        Make<MenuManager>();
        Make<SoundsManager>();
        LanguageHandler language = Make<LanguageHandler>();
        // Index 0 is English and 1 is Deutsch; any other index makes ChangeLanguage throw, and Run
        // reports it.
        language.Languages = new[] { "English", "Deutsch" };
        // Filled by hand, because Add skips fields whose element type is abstract, as Observer is.
        language.Observers = new Observer[] { Make<ImageObserver>(), Make<SpriteeObserver>(), Make<TextObserver>() };
    }

    static void ThemeSel()
    {
        Tween_LS1 select = Make<Tween_LS1>();
        Closed(select.Panel_LS1, select.PanelLevels);
        SetScrollPos row = Add<SetScrollPos>(select.SetPosObj);
        // Same gap as the cards below, so SetPos brings the highest unlocked card to the row's
        // origin: with 4 unlocked the row moves to -900 and card 4, at 900, lands at 0.
        row.Spacing = 300;
        for (int n = 1; n <= 20; n++)
        {
            LevelDetailsManager card = Add<LevelDetailsManager>(new GameObject("Level" + n));
            card.transform.parent = row.transform;
            card.transform.localPosition = new Vector3((n - 1) * row.Spacing, 0, 0);
            card.LevelNo = n;
            // Levels 11 to 20 wrap to the first ten entries: level 13 uses index 2, which gives 6
            // arrows and 4 targets.
            card._iArrowCount = Arrows[(n - 1) % 10];
            card._iTargetCount = Targets[(n - 1) % 10];
            // Placeholders are bare GameObjects, so the Image and Button the scene would carry are
            // added here.
            card.LevelPanel.AddComponent<Image>();
            card.BtnPlay.AddComponent<Image>();
            card.BtnPlay.AddComponent<Button>();
            Add<LevelStarsHandler>(card.gameObject)._iLevelNo = n;
        }
        Closed(Make<Tween_Upgrade>().Panel_Upgrade);
        Make<LoadGame>();
        Make<SoundsManager>();
    }

    static void Level(bool practice)
    {
        LevelManager level = Make<LevelManager>();
        // The same arrays as the level cards use, so a card's counts match its level.
        level.LevelTargetsCount = Targets;
        level.LevelArrowCount = Arrows;
        level.LevelTime = new[] { 60, 60, 55, 55, 50, 50, 45, 45, 40, 40 };
        level._iLevelScore = new[] { 50, 60, 70, 80, 90, 100, 110, 120, 130, 140 };
        level.DesertTheme.SetActive(false);
        level.SnowTheme.SetActive(false);
        Make<GameManager>().PracticePopUp.SetActive(false);
        Make<TimerScript>();
        Tween_LC complete = Make<Tween_LC>();
        Closed(complete.Panel_LF, complete.Ttl_LF);
        Closed(complete.im_Stars.Select(s => s.gameObject).ToArray());
        Tween_LF fail = Make<Tween_LF>();
        Closed(fail.Panel_LF, fail.Ttl_LF, fail.Panel_ArrowVideo, fail.Panel_TimeVideo, fail.Panel_CharVideo);
        foreach (GameObject apple in Make<LevelApples>().Apples) apple.AddComponent<Rigidbody>().isKinematic = true;
        Movement cart = Make<Movement>();
        cart.mf_Speed = 3;
        cart.mf_Delay = 0.5f;
        // The targets are detached so that they keep their world positions while the cart moves.
        // The reverse target stays where it was made, at the origin, and the forward target is put
        // at x 6.
        cart.Target_Forward.transform.parent = cart.Target_Reverse.transform.parent = null;
        cart.Target_Forward.transform.position = new Vector3(6, 0, 0);
        Text_Up popups = Make<Text_Up>();
        // With a GUIText on each, Report prints these texts.
        foreach (GameObject o in new[] { popups.gameObject, popups.MainText, popups.MainText2 }) o.AddComponent<GUIText>();
        popups.MainText.SetActive(false);
        popups.MainText2.SetActive(false);
        Make<SoundsManager>();
        new GameObject("Main Camera").AddComponent<Camera>();
        // Arcade and timer levels end here; only practice adds the rest.
        if (!practice) return;
        Mode_Practise round = Make<Mode_Practise>();
        round.AddDistance = 5;
        round.Level_Practce.SetActive(false);
        foreach (GameObject apple in Make<LevelPracticeApples>().Apples)
        {
            // Each practice apple gets a child with a kinematic body.
            GameObject body = new GameObject("Apple");
            body.transform.parent = apple.transform;
            body.AddComponent<Rigidbody>().isKinematic = true;
        }
    }

    /// <summary>
    /// A new object, named after the script's type, carries the script.
    /// </summary>
    static T Make<T>() where T : Component => Add<T>(new GameObject(typeof(T).Name));

    // A script on the object, each of its empty public fields wired to a blank placeholder named after it.
    static T Add<T>(GameObject o) where T : Component
    {
        T script = o.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            // Arrays are judged by their element type.
            Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            // This skips static fields, fields an initializer already set, types that are not
            // engine objects (such as numbers and strings), and abstract types, which cannot be
            // created.
            if (f.IsStatic || f.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type) || type.IsAbstract) continue;
            // Arrays get three placeholders named after the field with an index (Apples0 to
            // Apples2), and single fields get one named as the field.
            Array placeholders = Array.CreateInstance(type, f.FieldType.IsArray ? 3 : 1);
            for (int i = 0; i < placeholders.Length; i++)
                placeholders.SetValue(Placeholder(script, type, f.Name + (f.FieldType.IsArray ? i.ToString() : "")), i);
            f.SetValue(script, f.FieldType.IsArray ? placeholders : placeholders.GetValue(0));
        }
        return script;
    }

    static UnityEngine.Object Placeholder(Component owner, Type type, string name)
    {
        // Sprites are plain objects, with no GameObject.
        if (type == typeof(Sprite)) return new Sprite { name = name };
        GameObject o = new GameObject(name);
        o.transform.parent = owner.transform;
        // Every placeholder of SoundsManager gets an AudioSource, so that its Play and Stop calls
        // find one.
        if (owner is SoundsManager) o.AddComponent<AudioSource>();
        // The backdrop gets the Image and AlphaScript that Tween_Upgrade.Upgrade_In reads, and it
        // starts hidden.
        if (name == "AlphaBG")
        {
            o.AddComponent<Image>();
            o.AddComponent<AlphaScript>();
            o.SetActive(false);
        }
        // A GameObject field takes the object itself; a component field takes a new component of
        // that type on it, for example a Text on a child named Text_Timer.
        return type == typeof(GameObject) ? o : o.AddComponent(type);
    }

    // A panel that the scene holds closed, until a tween scales it up.
    static void Closed(params GameObject[] panels)
    {
        // x and y are zero and z stays one; a tween that scales to x 1 and y 1 opens the panel.
        foreach (GameObject panel in panels) panel.transform.localScale = new Vector3(0, 0, 1);
    }
}
