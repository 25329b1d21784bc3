// The host's part: turns typed commands into what Unity would deliver (frames, keys, clicks,
// inspector values, trigger and collision messages) and shows the screen as text.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Each frame the host runs advances the game by this many seconds, so "wait 1" runs
    /// Math.Round(1 / 0.02) = 50 frames.
    /// </summary>
    public const float FrameTime = 0.02f;
    /// <summary>
    /// Set by the Application.quitting handler; both Wait and the read loop in Program.Main stop
    /// once it is true.
    /// </summary>
    public static bool quit;

    public static void Init()
    {
        // Registers Scenes.Build as the player loop's scene builder, so each scene name the game
        // loads is built in code by Scenes.
        PlayerLoop.sceneBuilder = Scenes.Build;
        Application.quitting += () => quit = true;
    }

    public static void Wait(float seconds)
    {
        // The bound and the quit flag are checked before every frame, so a quit during a wait ends
        // it early.
        for (int i = 0; i < Math.Round(seconds / FrameTime) && !quit; i++) PlayerLoop.Frame(FrameTime);
    }

    /// <summary>Carries out one command line; every command but wait and show is followed by one frame.</summary>
    public static void Run(string line)
    {
        // Splits off only the first word, so the rest stays whole: "set Slider value 0.5" gives
        // "set" and "Slider value 0.5".
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                // An empty line does nothing and runs no frame.
                case "": return;
                // wait and show return here, so no extra frame follows them.
                case "wait": Wait(Number(argument)); return;
                case "show": Show(argument); return;
                // The key name must match a KeyCode member exactly, as in "key Escape"; any other
                // text throws and is reported below.
                case "key": PlayerLoop.PressKey(Enum.Parse<KeyCode>(argument)); break;
                case "click": Click(argument); break;
                case "set": Inspector.Apply(argument); break;
                case "enter": Trigger("OnTriggerEnter", argument); break;
                case "stay": Trigger("OnTriggerStay", argument); break;
                case "exit": Trigger("OnTriggerExit", argument); break;
                case "hit": Hit(argument); break;
                case "move": Move(argument); break;
                // An unknown command is reported and, like a failed one, runs no frame.
                default: Console.WriteLine("unknown command: " + words[0]); return;
            }
        }
        catch (Exception e)
        {
            // Any exception from a command, including a bad number or key name, is printed and the
            // frame is skipped; changes the command made before it threw stay.
            Console.WriteLine("can't " + line.Trim() + ": " + e.Message);
            return;
        }
        // One frame after each acting command lets the game react before the next line is read.
        PlayerLoop.Frame(FrameTime);
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static GameObject Car()
    {
        return GameObject.FindWithTag("Player") ?? throw new InvalidOperationException("no car in this scene");
    }

    static GameObject Other(string tagOrName)
    {
        // A tag is tried first, then a name: "Star" finds an object by its tag, "Swing1" by its
        // name.
        return GameObject.FindWithTag(tagOrName) ?? GameObject.Find(tagOrName)
            ?? throw new InvalidOperationException("no active " + tagOrName);
    }

    /// <summary>A button or an animation event: the first active script with that public method.</summary>
    static void Click(string argument)
    {
        string[] words = argument.Split(' ');
        // The optional second word must be an integer; "click Foo 3" gives 3, and text that is not
        // a number throws.
        int? number = words.Length > 1 ? int.Parse(words[1]) : (int?)null;
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
        {
            // Takes only public methods declared in the script's own classes, not those
            // MonoBehaviour or its bases declare; with overloads, the first returned wins.
            MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == words[0] && !typeof(MonoBehaviour).IsAssignableTo(m.DeclaringType));
            if (method == null) continue;
            // A BaseEventData parameter gets a level button's event and needs the number (without
            // it number.Value throws); other parameters get the number converted to their type, or
            // their default value when no number was given.
            object[] args = method.GetParameters().Select(p =>
                p.ParameterType == typeof(BaseEventData) ? LevelButton(number.Value)
                : number.HasValue ? Convert.ChangeType(number.Value, p.ParameterType) : p.DefaultValue).ToArray();
            // A locked level gives a null argument, so the method is not called; Run still runs
            // its frame.
            if (args.Contains(null)) return;
            object result = PlayerLoop.Call(script, method.Name, args);
            if (method.ReturnType != typeof(void)) Console.WriteLine(words[0] + " returned " + result);
            return;
        }
        // Reached only when no active script declares a public method of that name.
        throw new InvalidOperationException("no active script has " + words[0]);
    }

    /// <summary>The event of a click on a level button of the shown set; null when it is locked.</summary>
    static BaseEventData LevelButton(int level)
    {
        // Every level set has holders named 1_Bttn to 10_Bttn, but the sets start hidden and Find
        // only returns active objects, so only the shown set can match.
        GameObject holder = GameObject.Find(level + "_Bttn") ?? throw new InvalidOperationException("level " + level + " is not shown");
        // Child 3 is the "Button" object, as Scenes adds Number, Icon, BestTime and then Button to
        // each holder.
        GameObject button = holder.transform.GetChild(3).gameObject;
        if (button.GetComponent<Button>().interactable) return new BaseEventData { selectedObject = button };
        Console.WriteLine("level " + level + " is locked");
        return null;
    }

    static void Trigger(string message, string tagOrName)
    {
        // Both objects are found before any message is sent, so a missing one sends nothing.
        GameObject car = Car(), other = Other(tagOrName);
        // Each side gets the message with the other's collider, as for a trigger pair in Unity.
        car.SendMessage(message, other.GetComponent<Collider>());
        other.SendMessage(message, car.GetComponent<Collider>());
    }

    static void Hit(string tagOrName)
    {
        GameObject other = Other(tagOrName);
        // Only the car is told of the hit, with a single contact point at the other object's
        // position.
        Car().SendMessage("OnCollisionEnter", new Collision
        {
            gameObject = other,
            contacts = new[] { new ContactPoint { point = other.transform.position } }
        });
    }

    static void Move(string argument)
    {
        // "move 0 0 10 5" puts the car at (0, 0, 10) and gives it 5 along its forward axis; with
        // fewer than three numbers indexing throws before anything changes.
        float[] n = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Number).ToArray();
        GameObject car = Car();
        car.transform.position = new Vector3(n[0], n[1], n[2]);
        // Set after the position; a missing fourth number stops the car.
        car.GetComponent<Rigidbody>().velocity = car.transform.forward * (n.Length > 3 ? n[3] : 0);
    }

    static void Show(string name)
    {
        // With no name every root of the active scene is shown; otherwise only the one active
        // object found by that name.
        GameObject[] roots = name == "" ? SceneManager.GetActiveScene().GetRootGameObjects()
            : new[] { GameObject.Find(name) ?? throw new InvalidOperationException("no active " + name) };
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
        foreach (GameObject root in roots) Show(root, "  ");
    }

    static void Show(GameObject g, string indent)
    {
        // An inactive object is skipped with all its children.
        if (!g.activeInHierarchy) return;
        string line = indent + g.name;
        // A position of zero and a rotation with zero x, y and z are left out to keep lines short.
        if (g.transform.position.magnitude > 0) line += " at " + g.transform.position;
        Quaternion r = g.transform.rotation;
        if (r.x != 0 || r.y != 0 || r.z != 0) line += " turned " + r;
        foreach (Component c in g.GetComponents<Component>()) line += " | " + Describe(c);
        Console.WriteLine(line);
        foreach (Transform child in g.transform) Show(child.gameObject, indent + "  ");
    }

    static string Describe(Component c)
    {
        switch (c)
        {
            // This case comes first, so a disabled Text, Button or Slider only shows its type and
            // "(disabled)".
            case Behaviour b when !b.enabled: return c.GetType().Name + " (disabled)";
            case Text t: return "\"" + t.text + "\" " + t.color;
            case Button b: return b.interactable ? "Button" : "Button (locked)";
            case Slider s: return "Slider " + s.value;
            case CanvasGroup g: return "alpha " + g.alpha;
            case RectTransform rt: return "anchored at " + rt.anchoredPosition;
            case Animator a: return "Animator speed " + a.speed + " triggers [" + string.Join(", ", a.triggers) + "]";
            case AudioSource s: return "Sound " + (s.isPlaying ? "playing" : "silent") + (s.loop ? ", loop" : "");
            case ParticleSystem p: return "particles " + p.particleCount;
            case Rigidbody rb: return "Rigidbody " + rb.mass + " kg, velocity " + rb.velocity;
            case ARPGFollowCameraController f:
                return "ARPG camera on " + f.target?.name + ", distance " + f.minDistance + " to " + f.maxDistance
                    + ", height " + f.targetHeight + ", angles " + f.camXAngle + " and " + f.camYOffsetAngel;
            case LookAt l: return "LookAt " + l.target?.name;
            case BikeCamera b: return "BikeCamera " + b.target?.name;
            case GamePlay p: return p.GameStart ? "GamePlay in play" : "GamePlay over";
            case PlayerFlow f:
                return "PlayerFlow lives " + f.TotalLife + ", stars " + f.checkTargetAchived.CurrentCollection + " of " + f.checkTargetAchived.TotalCollectionTarget;
            default: return c.GetType().Name;
        }
    }
}

/// <summary>The inspector: sets a serialized field, private ones too.</summary>
public static class Inspector
{
    /// <summary>
    /// Sets an instance field by name whether public or not; Scenes uses it for fields such as
    /// avatarRotate and smoke.
    /// </summary>
    public static void Set(object target, string field, object value)
    {
        Field(target, field).SetValue(target, value);
    }

    static FieldInfo Field(object target, string name)
    {
        // Public fields of base classes are found, but private fields declared in a base class are
        // not.
        return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?? throw new InvalidOperationException(target.GetType().Name + " has no field " + name);
    }

    /// <summary>"Component field.path value" on the first active such component.</summary>
    public static void Apply(string argument)
    {
        // At most three parts, so the value may contain spaces: "PlayerFlow TotalLife 3".
        string[] words = argument.Split(' ', 3);
        // The component is matched by its exact class name; the first found is changed.
        object target = UnityEngine.Object.FindObjectsOfType(typeof(Component)).FirstOrDefault(c => c.GetType().Name == words[0])
            ?? throw new InvalidOperationException("no active " + words[0]);
        string[] path = words[1].Split('.');
        // Walks a dotted path: "checkTargetAchived.CurrentCollection" reads checkTargetAchived and
        // then sets CurrentCollection on the object it holds.
        foreach (string step in path.Take(path.Length - 1)) target = Field(target, step).GetValue(target);
        Type type = Field(target, path.Last()).FieldType;
        // Enum fields take a member name; others are converted with invariant culture, so "3" fits
        // an int field and "0.5" a float.
        Set(target, path.Last(), type.IsEnum ? Enum.Parse(type, words[2]) : Convert.ChangeType(words[2], type, CultureInfo.InvariantCulture));
    }
}
