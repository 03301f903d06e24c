/*
 * A console driver that plays the engine's part: it sets the platform to Android, registers every
 * scene and prefab, opens the saved values, loads the first scene, then runs one command per input
 * line until input ends or "quit" arrives. Each non-empty line is echoed and its arguments are
 * parsed as invariant-culture floats. The first word picks an action. Actions that change input or
 * game state are followed by exactly one Engine.Frame. "wait", "show", failed lookups and unknown
 * commands skip that frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Plays the engine's part: registers the scenes, opens the splash, then reads one command a line.
Application.platform = RuntimePlatform.Android;
Scenes.Register();
// The saved values are opened before the first load, so the Awake calls that load triggers already
// see them.
PlayerPrefs.Open(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
Engine.Load("UILoading0");

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0)
    {
        continue;
    }
    Console.WriteLine("> " + line);
    // Any word that does not parse counts as 0. For example, "touch 10 abc" gives [10, 0].
    float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
    switch (w[0])
    {
        case "quit":
            return;
        case "wait":
            // Run turns seconds into rounded frames of 0.02 s, so "wait 1" runs 50 frames; no
            // extra frame follows it.
            Engine.Run(n[0]);
            continue;
        case "touch":
            // The numbers are read as x,y pairs and an odd last number is dropped, so "touch 1 2
            // 3" gives one point (1,2).
            Engine.Touch(Enumerable.Range(0, n.Length / 2).Select(i => new Vector2(n[2 * i], n[2 * i + 1])).ToArray());
            break;
        case "release":
            Engine.Release();
            break;
        case "key":
            Engine.Key(Enum.Parse<KeyCode>(w[1]));
            break;
        case "click":
            // What an NGUI button does: a call of the loaded scene's public Button_ method; store callbacks are no buttons.
            MonoBehaviour target = Engine.Live().SelectMany(go => go.GetComponents<MonoBehaviour>()).FirstOrDefault(b => w[1].StartsWith("Button_") && b.GetType().GetMethod(w[1]) != null);
            if (target == null)
            {
                Console.WriteLine("no button calls " + w[1]);
                continue;
            }
            // The third word, if present, is passed as the method's single string argument;
            // otherwise the method is called with no arguments.
            target.GetType().GetMethod(w[1]).Invoke(target, w.Length > 2 ? new object[] { w[2] } : null);
            break;
        case "drag":
            // Moves the first live scroll view sideways by the first number.
            Engine.Live().Select(go => go.GetComponent<UIScrollView>()).First(s => s != null).MoveRelative(new Vector3(n[0], 0, 0));
            break;
        case "trigger":
        case "collide":
            // The last word is the tag; "trigger" sends OnTriggerEnter and "collide" sends
            // OnCollisionEnter.
            if (!Scenes.Contact(w.Last(), w[0] == "trigger"))
            {
                Console.WriteLine("nothing tagged " + w.Last() + " in the race");
                continue;
            }
            break;
        case "load":
            // This only queues the level; the Frame after the switch performs the load.
            Application.LoadLevel(w[1]);
            break;
        case "show":
            Console.WriteLine(Application.loadedLevelName);
            foreach (GameObject go in Engine.Live().Where(go => go.transform.parent == null))
            {
                Show(go.transform, 1);
            }
            continue;
        default:
            Console.WriteLine("unknown command " + w[0]);
            continue;
    }
    // The input acts within a frame, as it does on a device.
    Engine.Frame();
}

// Prints a name, indented two spaces per level, plus a label's text if it has one, then recurses
// only into children whose own active flag is set, so hidden subtrees and everything below them
// are left out.
static void Show(Transform t, int depth)
{
    UILabel label = t.GetComponent<UILabel>();
    Console.WriteLine(new string(' ', depth * 2) + t.name + (label == null ? "" : ": " + label.text));
    for (int i = 0; i < t.childCount; i++)
    {
        if (t.GetChild(i).gameObject.activeSelf)
        {
            Show(t.GetChild(i), depth + 1);
        }
    }
}
