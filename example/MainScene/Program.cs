// Plays the main scene from typed commands, one a line, as Unity's player loop and a player would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Time between repeated taps, in seconds. After each tap the loop waits this long minus one
    /// Engine.FrameTime.
    /// </summary>
    const float TapInterval = 0.2f;

    public static void Main()
    {
        // Invariant culture makes float.Parse in touch and wait read "0.5" with a dot on any
        // machine locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        MainScene scene = MainScene.Load();
        // One frame runs before the first command is read.
        Engine.Frame(Engine.FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines are skipped silently. Every other line is echoed with "> " first, so the
            // output reads as a transcript. Both "quit" and end of input reach Engine.Quit.
            if (line == string.Empty)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            if (line == "quit")
            {
                break;
            }
            // A failing command, such as a bad number, a missing argument, or an unknown object or
            // method, prints its error, and the loop goes on. Reflection wraps what an invoked
            // method throws in TargetInvocationException, so the inner message is shown instead.
            try
            {
                Run(scene, line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("error: " + inner.Message);
            }
        }
        Engine.Quit();
    }

    static void Run(MainScene scene, string[] cmd)
    {
        // cmd always has a first word, because the line was non-empty after trimming and empty
        // entries are dropped.
        switch (cmd[0])
        {
            case "tap":
                // With no count, tap taps once. A count of 0 or less taps nothing.
                int count = cmd.Length > 1 ? int.Parse(cmd[1]) : 1;
                for (int i = 0; i < count; i++)
                {
                    Engine.Tap(scene.Mob.position);
                    Engine.Wait(TapInterval - Engine.FrameTime);
                }
                break;
            case "touch":
                Engine.Tap(new Vector2(float.Parse(cmd[1]), float.Parse(cmd[2])));
                break;
            case "wait":
                Engine.Wait(float.Parse(cmd[1]));
                break;
            case "click":
                // cmd[3..] is empty when only OBJECT and METHOD are given, which selects a
                // parameterless method. One frame runs after the call.
                Click(Find(cmd[1]), cmd[2], cmd[3..]);
                Engine.Frame(Engine.FrameTime);
                break;
            case "type":
                // The words are joined again with single spaces, so runs of spaces in the input
                // become one.
                Find(cmd[1]).GetComponentInChildren<InputField>().text = string.Join(" ", cmd[2..]);
                break;
            case "open":
                // The clone is parented under Canvas and keeps its local transform. Its name gains
                // Unity's "(Clone)" suffix, which Find accepts without being typed.
                GameObject popup = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(cmd[1], typeof(GameObject)));
                popup.transform.SetParent(scene.Canvas, false);
                Engine.Frame(Engine.FrameTime);
                break;
            case "show":
                Show();
                break;
            case "pause":
                Engine.Pause();
                break;
            case "resume":
                Engine.Resume();
                Engine.Frame(Engine.FrameTime);
                break;
            default:
                Console.WriteLine("commands: tap [N], touch X Y, wait SECONDS, click OBJECT METHOD [ARG...], type OBJECT TEXT, open PREFAB, show, pause, resume, quit");
                break;
        }
    }

    // NAME or NAME#k: the k-th active object of that name (a clone's "(Clone)" may be left out)
    static GameObject Find(string name)
    {
        // k counts from 1 and applies only when # is not the first character, so "#2" alone is a
        // plain name. Searching with LastIndexOf leaves any earlier # in the name.
        int index = 1;
        int sharp = name.LastIndexOf('#');
        if (sharp > 0)
        {
            index = int.Parse(name.Substring(sharp + 1));
            name = name.Substring(0, sharp);
        }
        // FindObjectsOfType returns active objects only. index drops only on a match, so "BtGet#2"
        // yields the second active BtGet or BtGet(Clone) in the order that call returns them.
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            if ((t.name == name || t.name == name + "(Clone)") && --index == 0)
            {
                return t.gameObject;
            }
        }
        throw new ArgumentException("no active object " + name);
    }

    // what a button does: the public method of that name on the object's components, or on the object
    static void Click(GameObject go, string method, string[] args)
    {
        // Components are tried in GetComponents order, with the GameObject last. The first public
        // instance method whose name and argument count match is invoked, and the search stops
        // there.
        List<object> targets = new List<object>(go.GetComponents<Component>());
        targets.Add(go);
        foreach (object target in targets)
        {
            foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != method || ps.Length != args.Length)
                {
                    continue;
                }
                object[] values = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    Type type = ps[i].ParameterType;
                    // An enum parameter takes a member name. Any other type goes through
                    // Convert.ChangeType, so "3" for an int parameter becomes 3.
                    values[i] = type.IsEnum ? Enum.Parse(type, args[i]) : Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
                }
                m.Invoke(target, values);
                return;
            }
        }
        throw new ArgumentException(string.Format("no method {0} with {1} arguments on {2}", method, args.Length, go.name));
    }

    // every active label, and what the dressed skeletons wear, as the screen shows them
    static void Show()
    {
        foreach (Text label in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            // Only active labels with non-empty text print. Newlines become spaces so each label
            // fits on one line.
            if (!string.IsNullOrEmpty(label.text))
            {
                Console.WriteLine("{0}: {1}", label.name, label.text.Replace("\n", " "));
            }
        }
        foreach (SkeletonAnimation spine in UnityEngine.Object.FindObjectsOfType<SkeletonAnimation>())
        {
            List<string> slots = new List<string>();
            foreach (KeyValuePair<string, string> slot in spine.skeleton.Attachments)
            {
                slots.Add(slot.Key + "=" + slot.Value);
            }
            // A skeleton prints only when it has attachments, as its skin followed by key=value
            // pairs.
            if (slots.Count > 0)
            {
                Console.WriteLine("{0}: skin {1}, {2}", spine.name, spine.skeleton.Skin, string.Join(" ", slots));
            }
        }
    }
}
