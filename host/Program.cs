/*
 * Runs the game from text commands. It builds the scene and lets a tenth of a second of frames
 * pass. It then reads one command per input line, hands it to Execute and advances one frame after
 * each. Commands find their target among active objects by name. They then invoke a button, hold a
 * pointer, send a trigger or mouse message, drag with the simulated mouse, or run timed frames.
 * Show prints the open panels as an indented tree and, during a level, the level's objects and the
 * unit's position and velocity.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the main scene on the engine stand-in, runs frames at 60 a second and takes typed commands.
/// </summary>
public static class Program
{
    const float FrameTime = 1f / 60f;

    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Scene.Build();
        Engine.Run(0.1f, FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are neither echoed nor followed by a frame.
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            // The echo comes before the command runs, so the output under it belongs to that
            // command.
            Console.WriteLine("> " + line);
            if (line == "quit")
            {
                break;
            }
            // A failing command prints its message and the loop goes on; the frame below still
            // runs.
            try
            {
                Execute(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            // Exactly one frame follows each command, failed or not; quit leaves before it.
            Engine.Tick(FrameTime);
        }
    }

    public static void Execute(string[] words)
    {
        // words[1] names the target. For click, an optional third word picks the nth active object
        // with that name that has a Button, counting from 1: "click Level 3" takes the third.
        // Other commands take the first active object with the name, button or not. "wait 2" also
        // searches for an object named 2.
        GameObject target = words.Length > 1 ? Find(words[1], words[0] == "click" && words.Length > 2 ? int.Parse(words[2]) : 1, words[0] == "click") : null;
        // wait is exempt because its second word is a number. A command with no second word gets a
        // null target: show works, but click and the rest then throw and are reported as errors.
        if (words.Length > 1 && words[0] != "wait" && target == null)
        {
            Console.WriteLine("no active object named " + words[1]);
            return;
        }
        switch (words[0])
        {
            case "show":
                Show();
                break;
            case "click":
                // Calls the button's listeners directly, with no pointer events.
                target.GetComponent<Button>().onClick.Invoke();
                break;
            case "press":
                // Down, then words[2] seconds of frames, then up. A ButtonPress that receives
                // these stays pressed throughout and moves the unit every frame.
                Engine.PointerDown(target);
                Engine.Run(Number(words[2]), FrameTime);
                Engine.PointerUp(target);
                break;
            case "touch":
                // Passes the current unit's collider as if it had entered the target's trigger,
                // such as a level's Goal or Trap; a target without that handler is ignored.
                Collider2D unit = Singleton<GameCtrl>.Instance.curUnit.GetComponent<Collider2D>();
                target.SendMessage("OnTriggerEnter2D", unit, SendMessageOptions.DontRequireReceiver);
                break;
            case "tap":
                // Only OnMouseDown is sent; the mouse position and button are left as they are.
                target.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
                break;
            case "drag":
                // The goal keeps the target's own z, so only x and y come from the command.
                Drag(target, new Vector3(Number(words[2]), Number(words[3]), target.transform.position.z));
                break;
            case "send":
                // Every word after the message name is rejoined with single spaces and passed as
                // one string; with no extra words the argument is null. Unlike the other sends,
                // this one uses the default options.
                target.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                break;
            case "wait":
                Engine.Run(Number(words[1]), FrameTime);
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static float Number(string text)
    {
        // Invariant culture, so a dot is the decimal separator whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name, int nth, bool withButton)
    {
        // Skip(nth - 1) makes nth 1-based. An nth of 0 or less acts like 1, since a negative Skip
        // skips nothing. Too large an nth gives null.
        return Engine.Objects.Where(go => go.name == name && go.activeInHierarchy && (!withButton || go.GetComponent<Button>() != null)).Skip(nth - 1).FirstOrDefault();
    }

    static void Drag(GameObject target, Vector3 to)
    {
        Camera cam = Camera.main;
        // Both ends are converted to screen space so the path uses the same units as
        // Input.mousePosition; their z is dropped below.
        Vector3 from = cam.WorldToScreenPoint(target.transform.position);
        Vector3 end = cam.WorldToScreenPoint(to);
        // The button goes down at the object's current screen point before OnMouseDown, so a
        // handler reading the mouse sees the start.
        Input.mousePosition = new Vector3(from.x, from.y, 0);
        Input.SetMouseButton(0, true);
        target.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
        // Ten frames move the mouse in equal steps. Going from screen x 100 to 300, the pointer is
        // at 120 during the first frame, 200 during the fifth and 300 during the tenth.
        for (int i = 1; i <= 10; i++)
        {
            Vector3 p = Vector3.Lerp(from, end, i / 10f);
            Input.mousePosition = new Vector3(p.x, p.y, 0);
            Engine.Tick(FrameTime);
        }
        // The button is released without another frame; the next one comes from the main loop.
        Input.SetMouseButton(0, false);
    }

    /// <summary>
    /// Prints each open panel's texts and buttons and, with a level loaded, its objects and the unit.
    /// </summary>
    static void Show()
    {
        foreach (GameObject go in Engine.Objects.ToArray())
        {
            BasePanelUI panel = go.GetComponent<BasePanelUI>();
            // A panel prints only while its rootRect is active in the hierarchy, and its lines are
            // rootRect's children.
            if (panel != null && panel.rootRect != null && panel.rootRect.gameObject.activeInHierarchy)
            {
                Console.WriteLine("[" + go.name + "]");
                foreach (Transform child in panel.rootRect)
                {
                    Print(child, "  ");
                }
            }
        }
        GameCtrl ctrl = Singleton<GameCtrl>.Instance;
        // Needs an active current level. It lists the level's active direct children with world
        // positions, then curUnit.
        if (ctrl.curGameLevel != null && ctrl.curGameLevel.gameObject.activeInHierarchy)
        {
            Console.WriteLine("[level " + ctrl.curGameLevel.name + "]");
            foreach (Transform child in ctrl.curGameLevel.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Console.WriteLine("  " + child.name + " " + child.position);
                }
            }
            Rigidbody2D rig = ctrl.curUnit.Rig;
            Console.WriteLine("  unit " + ctrl.curUnit.name + " at " + ctrl.curUnit.transform.position + " velocity " + rig.velocity);
        }
    }

    static void Print(Transform t, string indent)
    {
        // An inactive node hides its whole subtree.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        List<Transform> children = t.Cast<Transform>().Where(c => c.gameObject.activeSelf).ToList();
        string line = indent + Describe(t);
        // If no active child has active children of its own, the node and its children share one
        // line, as in `  menu: [Play], Title "Go"`. Otherwise each child gets its own line, two
        // spaces deeper. A leaf prints only its own description.
        if (children.All(c => c.childCount == 0 || c.Cast<Transform>().All(g => !g.gameObject.activeSelf)))
        {
            Console.WriteLine(line + (children.Count > 0 ? ": " + string.Join(", ", children.Select(Describe)) : ""));
            return;
        }
        Console.WriteLine(line);
        foreach (Transform child in children)
        {
            Print(child, indent + "  ");
        }
    }

    static string Describe(Transform t)
    {
        // Text wins over Button: a node with both shows its name and quoted text; a button alone
        // shows its name in brackets.
        Text text = t.GetComponent<Text>();
        if (text != null)
        {
            return t.name + " \"" + text.text + "\"";
        }
        return t.GetComponent<Button>() != null ? "[" + t.name + "]" : t.name;
    }
}
