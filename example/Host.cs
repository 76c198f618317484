// The example host: starts the game on the MainMenu scene and does the player's and the physics
// engine's part through typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Set by the Application.quitting handler, so the read loop stops after the command that made
    /// the game quit.
    /// </summary>
    static bool quit;

    /// <summary>
    /// Start loads MainMenu, then each input line is one command, until the game quits or the input
    /// ends.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null) Execute(line);
        // At end of input, quits as the game would, so Quit writes PlayerPrefs to their file; if
        // the game already quit, Quit has already run and is not raised again.
        if (!quit) Application.Quit();
    }

    /// <summary>Registers the scenes and loads MainMenu.</summary>
    public static void Start()
    {
        Scenes.Register();
        Application.quitting += () => quit = true;
        // LoadLevel only records build index 0, which is MainMenu because Register added it first;
        // the frame that follows loads it at its end, builds the objects and runs their Awake and
        // Start.
        Application.LoadLevel(0);
        Engine.Frame();
    }

    /// <summary>An object of that name, active ones first.</summary>
    public static GameObject Find(string name) =>
        Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

    /// <summary>
    /// Every command except wait and show is followed by exactly one frame, so its effects (Update,
    /// contact messages, a pending scene load) happen before the next line is read.
    /// </summary>
    public static void Execute(string line)
    {
        // Empty pieces are dropped, so repeated spaces are allowed and a blank line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Everything after the command word with inner spaces kept, so show takes names like
        // MiniMapCircle (1): "show  MiniMapCircle (1) " gives rest "MiniMapCircle (1)".
        string rest = line.Trim().Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                case "click":
                    GameObject target = GameObject.Find(words[1]) ?? throw new ArgumentException("No active object named " + words[1]);
                    // A button that the scene wires to this method takes the click only while it is enabled.
                    Button button = Engine.objects.Select(o => o.GetComponent<Button>())
                        .FirstOrDefault(b => b != null && b.onClick.Any(l => ((Component)l.target).gameObject == target && l.method == words[2]));
                    // When no button's onClick names this object and method, the message goes
                    // unchecked. For example, click levelSelection Level3 finds the Level3 button
                    // that Scenes wires to LevelSelection's Level3, and it sends only while that
                    // button is usable. A fourth word is passed as a float, otherwise null is
                    // passed.
                    if (button == null || Usable(button)) target.SendMessage(words[2], words.Length > 3 ? (object)Number(words[3]) : null);
                    Engine.Frame();
                    break;
                case "release":
                    EventTrigger trigger = Object(words[1]).GetComponent<EventTrigger>() ?? throw new ArgumentException(words[1] + " has no EventTrigger");
                    // The listeners are copied to a list before any of them runs, so a listener
                    // that edits the trigger does not disturb the loop; listeners set to Off are
                    // skipped.
                    if (Usable(trigger))
                        foreach (var listener in trigger.triggers.Where(e => e.eventID == EventTriggerType.PointerUp).SelectMany(e => e.callback.listeners).ToList())
                            if (listener.state != UnityEventCallState.Off) ((Component)listener.target).gameObject.SendMessage(listener.method);
                    Engine.Frame();
                    break;
                case "key":
                    // Case is ignored; an unknown key name throws ArgumentException, whose message
                    // is printed.
                    Engine.HoldKey(Enum.Parse<KeyCode>(words[1], true));
                    Engine.Frame();
                    break;
                case "touch":
                    Engine.Touch(Collider(words[1]), Collider(words[2]));
                    Engine.Frame();
                    break;
                case "leave":
                    Engine.Leave(Collider(words[1]), Collider(words[2]));
                    Engine.Frame();
                    break;
                case "push":
                    Object(words[1]).GetComponent<Rigidbody>().velocity = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                    Engine.Frame();
                    break;
                case "reward":
                    // The amount is truncated toward zero: reward 2.9 pays 2.
                    ConsoliAds.Instance.RewardedVideoWatched((int)Number(words[1]));
                    Engine.Frame();
                    break;
                case "wait":
                    // Runs seconds divided by 0.02, rounded: wait 1 runs 50 frames, and wait 0.005
                    // runs none.
                    Engine.Run(Number(words[1]));
                    break;
                case "show":
                    Console.WriteLine(Show(Object(rest)));
                    break;
                default:
                    Console.WriteLine("Unknown command " + words[0] + "; commands: click, release, key, touch, leave, push, reward, wait, show");
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is NullReferenceException)
        {
            Console.WriteLine(e is ArgumentException ? e.Message : "Usage: click OBJECT METHOD [NUMBER] | release CONTROL | key NAME | touch OBJECT OTHER | leave OBJECT OTHER | push OBJECT X Y Z | reward AMOUNT | wait SECONDS | show OBJECT");
        }
    }

    /// <summary>Whether a control takes input, as Unity's event system asks; if not, says so.</summary>
    static bool Usable(Behaviour control)
    {
        bool usable = control.enabled && control.gameObject.activeInHierarchy;
        if (!usable) Console.WriteLine(control.name + " is disabled");
        return usable;
    }

    /// <summary>
    /// Invariant culture, so "1.5" reads the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static GameObject Object(string name) => Find(name) ?? throw new ArgumentException("No object named " + name);

    static Collider Collider(string name) => Object(name).GetComponent<Collider>() ?? throw new ArgumentException(name + " has no collider");

    /// <summary>The object's active state, place, and the state of its components that the game sets.</summary>
    public static string Show(GameObject o)
    {
        string text = o.name + (o.activeInHierarchy ? " active" : " inactive") + " position " + o.transform.position + " rotation " + o.transform.eulerAngles;
        // Transform is left out here because its position and rotation are already in the first
        // line.
        foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // One line per component: its type name, enabled or disabled for a Behaviour, then the
            // fields chosen for its type. Other types end after the name, for example "
            // BoxCollider enabled ".
            text += "\n  " + c.GetType().Name + (c is Behaviour b ? (b.enabled ? " enabled" : " disabled") : "") + " " + c switch
            {
                Text t => "text " + t.text,
                Slider s => "value " + s.value + " of " + s.maxValue,
                Light l => "intensity " + l.intensity,
                Image i => "color " + i.color + " sprite " + i.sprite,
                Animator a => "state " + a.state,
                Animation a => "clip " + a.clip,
                Rigidbody r => "velocity " + r.velocity + (r.isKinematic ? " kinematic" : ""),
                Camera cam => "depth " + cam.depth,
                RCCCarCamera car => "playerCar " + car.playerCar,
                bl_MiniMap map => "m_Target " + map.m_Target,
                AudioSource a => a.isPlaying ? "playing" : "",
                _ => ""
            };
        }
        return text;
    }
}
