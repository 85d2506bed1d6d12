/*
 * Runs a text-driven session: a background thread queues lines from standard input, and the main
 * thread takes them one at a time and hands each to Commands.Run. The commands advance frames with
 * Host.Frame, act on named UI components, feed keys and mouse motion to Input, replay a drag as
 * pointer-handler calls, or print the active object tree. The scenes are registered before the
 * first one is loaded.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Plays the engine's part: builds the scenes, runs the frames, takes typed commands and prints
    /// the screen.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Scenes.Register();
            // The first argument names the starting scene, for example NR_GameWorld; with no
            // argument the Launcher scene is built.
            Host.LoadScene(args.Length > 0 ? args[0] : "Launcher");
            BlockingCollection<string> lines = new BlockingCollection<string>();
            // Console.ReadLine blocks, so reading runs on its own thread; as a background thread
            // it does not keep the process alive once Main returns.
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                // At end of input, CompleteAdding lets IsCompleted become true once the queue
                // drains, which ends the loop below.
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            while (!Host.QuitRequested && !lines.IsCompleted)
            {
                string line;
                try
                {
                    // TryTake waits at most 50 ms, so QuitRequested is checked again at least that
                    // often even with no input; only the quit command makes Run return false.
                    if (lines.TryTake(out line, 50) && !Commands.Run(line, Console.Out)) break;
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
                {
                    // The parses throw these on bad words: FormatException for a bad number,
                    // ArgumentException for an unknown key, IndexOutOfRangeException for a missing
                    // word. The session carries on, but any other exception ends Main, such as
                    // OverflowException from a frame count too large for an int.
                    Console.WriteLine("bad command: " + e.Message);
                }
            }
            Host.Quit();
        }
    }

    public static class Commands
    {
        /// <summary>Runs one command line; false when it asks to quit.</summary>
        public static bool Run(string line, TextWriter output)
        {
            // Splitting on single spaces keeps empty words, so two spaces in a row shift the
            // arguments; a blank line trims to one empty word and matches the empty case.
            string[] words = line.Trim().Split(' ');
            // Everything from the third word on, rejoined with single spaces: "type Chat hello
            // world" gives "hello world". With two or fewer words it is empty, so "type Chat"
            // clears the field.
            string rest = words.Length > 2 ? string.Join(" ", words.Skip(2)) : "";
            switch (words[0])
            {
                case "": return true;
                case "quit": return false;
                case "frames":
                    // Each frame is followed by a 20 ms pause, so "frames 10" takes at least 200
                    // ms; a frame that requests quit stops the run early.
                    for (int i = 0; i < int.Parse(words[1]) && !Host.QuitRequested; i++) { Host.Frame(); Thread.Sleep(20); }
                    return true;
                case "type":
                    InputField field = Find<InputField>(words[1], output);
                    if (field != null && field.interactable) field.text = rest;
                    else if (field != null) output.WriteLine(words[1] + " is not interactable");
                    return true;
                case "click":
                    Button button = Find<Button>(words[1], output);
                    if (button != null && button.interactable) button.onClick.Invoke();
                    else if (button != null) output.WriteLine(words[1] + " is not interactable");
                    return true;
                // Press marks a key held, and marks it pressed this frame only if it was not
                // already held; release marks it up the same way.
                case "down": Input.Press(Key(words[1])); return true;
                case "up": Input.Release(Key(words[1])); return true;
                // Motion adds to a delta that Input.EndFrame clears, so two mouse commands before
                // one frame are summed.
                case "mouse": Input.MoveMouse(Number(words[1]), Number(words[2])); return true;
                case "drag":
                    GameObject item = Find<Transform>(words[1], output)?.gameObject, target = Find<Transform>(words[2], output)?.gameObject;
                    // Words three and four are the drag delta, as in "drag Item Slot2 60 0".
                    if (item != null && target != null) Drag(item, target, new Vector2(Number(words[3]), Number(words[4])));
                    return true;
                case "show": output.Write(Screen()); return true;
                default: output.WriteLine("unknown command: " + words[0]); return true;
            }
        }

        /// <summary>
        /// Invariant culture makes "1.5" parse the same under any system locale.
        /// </summary>
        static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
        /// <summary>
        /// Names are case-sensitive KeyCode members such as W or LeftShift; a numeric string such
        /// as 119 also parses.
        /// </summary>
        static KeyCode Key(string word) { return (KeyCode)Enum.Parse(typeof(KeyCode), word); }

        static T Find<T>(string name, TextWriter output) where T : class
        {
            GameObject go = GameObject.Find(name);
            // Null both when no object has the name and when the object lacks a T; the one message
            // covers both cases.
            T found = go == null ? null : go.GetComponent<T>();
            if (found == null) output.WriteLine("no active " + typeof(T).Name + " named " + name);
            return found;
        }

        /// <summary>Press on the item, drag it by delta and drop it on the target, calling the handlers in the engine's order.</summary>
        public static void Drag(GameObject item, GameObject target, Vector2 delta)
        {
            // Every handler gets the same event object, so each sees the same delta and
            // pointerDrag; the target's drop handlers run before the item's end-drag handlers.
            PointerEventData data = new PointerEventData { pointerDrag = item, delta = delta };
            foreach (IPointerDownHandler h in item.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
            foreach (IBeginDragHandler h in item.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
            foreach (IDragHandler h in item.GetComponents<IDragHandler>()) h.OnDrag(data);
            foreach (IDropHandler h in target.GetComponents<IDropHandler>()) h.OnDrop(data);
            foreach (IEndDragHandler h in item.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
        }

        /// <summary>The active objects as a tree with what a player sees of them, then the cursor.</summary>
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject root in Host.Roots) Print(sb, root, 0);
            sb.AppendLine("Cursor: " + Cursor.lockState + (Cursor.visible ? ", visible" : ", hidden"));
            return sb.ToString();
        }

        static void Print(StringBuilder sb, GameObject go, int depth)
        {
            // An inactive object hides its whole subtree.
            if (!go.activeInHierarchy) return;
            sb.Append(new string(' ', depth * 2)).Append(go.name).Append(' ').Append(go.transform.position);
            foreach (Component c in go.GetComponents<Component>())
            {
                string seen = Describe(c);
                if (seen != null) sb.Append(" | ").Append(seen);
            }
            sb.AppendLine();
            foreach (Transform child in go.transform) Print(sb, child.gameObject, depth + 1);
        }

        static string Describe(Component c)
        {
            // Cases are tried in order, and a component gets only the first case it matches.
            switch (c)
            {
                case Text t: return "Text \"" + t.text + "\" " + Name(t.color);
                case InputField f: return "InputField \"" + f.text + "\" " + f.contentType + (f.interactable ? "" : " (not interactable)");
                case Button b: return "Button" + (b.interactable ? "" : " (not interactable)");
                case Image i: return "Image " + Name(i.color) + " alpha " + i.canvasRenderer.GetAlpha().ToString("0.00", CultureInfo.InvariantCulture);
                case Slider s: return "Slider " + s.value;
                case Camera cam: return "Camera " + (cam.enabled ? "enabled" : "disabled");
                case Animator a:
                    return "Animator " + string.Join(", ", new[] { "isInCombat", "ShieldUp", "isPatroling" }.Select(p => p + " " + a.GetBool(p))
                        .Concat(new[] { "Vertical", "Horizontal" }.Select(p => p + " " + a.GetFloat(p))));
                case Light l: return "Light " + l.intensity.ToString("0.00", CultureInfo.InvariantCulture);
                case AudioSource s: return "AudioSource pitch " + s.pitch.ToString("0.000", CultureInfo.InvariantCulture);
                case CanvasGroup g: return "CanvasGroup alpha " + g.alpha + (g.blocksRaycasts ? "" : ", raycasts pass");
                case RectTransform r: return "at " + r.anchoredPosition;
                default: return null;
            }
        }

        static string Name(Color c)
        {
            // Matches only exact equality with one of five colors; any other color, such as a
            // half-faded red, prints the Color's own text.
            foreach (var named in new[] { ("red", Color.red), ("green", Color.green), ("white", Color.white), ("cyan", Color.cyan), ("black", Color.black) })
            {
                if (named.Item2 == c) return named.Item1;
            }
            return c.ToString();
        }
    }
}
