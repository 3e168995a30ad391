// Stands in for a person's hands and eyes on the Unity player: find, click, type, press a key, send a message, describe the screen.
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>The first active object (hierarchy order) named NAME, or whose path ends in "a/b"; NAME#n the n-th of several.</summary>
        public static GameObject Find(string path, Func<GameObject, bool> having = null)
        {
            Match nth = Regex.Match(path, "^(.+)#([0-9]+)$");
            string[] parts = (nth.Success ? nth.Groups[1].Value : path).Split('/');
            return Hierarchy().Where(g => g.activeInHierarchy && PathEnds(g.transform, parts) && (having == null || having(g)))
                .Skip(nth.Success ? int.Parse(nth.Groups[2].Value) - 1 : 0).FirstOrDefault();
        }
        static bool PathEnds(Transform t, string[] parts)
        {
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parentRef)
                if (t == null || t.name != parts[i]) return false;
            return true;
        }

        /// <summary>Clicks the Button on the active object; false when there is none or it is not interactable.</summary>
        public static bool Click(string path)
        {
            var b = Find(path, g => g.GetComponent<Button>() != null)?.GetComponent<Button>();
            return b != null && b.Press();
        }

        internal static KeyCode? pressedKey;
        internal static int pressedFrame;
        /// <summary>Presses the key for the next frame: Input.GetKeyDown answers true during it.</summary>
        public static void Press(KeyCode key)
        {
            pressedKey = key;
            pressedFrame = Time.frameCount + 1;
        }

        /// <summary>Types the text into the InputField on the active object; false when there is none.</summary>
        public static bool Type(string path, string text)
        {
            var f = Find(path, g => g.GetComponent<InputField>() != null)?.GetComponent<InputField>();
            if (f == null)
            {
                // a Text that a scene shows inside an input box, as the forgotten-password form reads its Email
                var shown = Find(path, g => g.GetComponent<Text>() != null)?.GetComponent<Text>();
                if (shown != null) shown.text = text;
                return shown != null;
            }
            if (!f.IsInteractable()) return false;
            f.text = text;
            return true;
        }

        /// <summary>SendMessage with an optional argument (converted to the parameter's type); false when no script has the method.</summary>
        public static bool Send(string path, string method, string arg)
        {
            GameObject g = Find(path, o => o.components.OfType<MonoBehaviour>().Any(b => Method(b.GetType(), method, arg == null ? 0 : 1) != null));
            if (g == null) return false;
            g.SendMessage(method, arg);
            return true;
        }

        /// <summary>The active objects as an indented tree, with texts, buttons, inputs and sliders.</summary>
        public static string Describe()
        {
            var sb = new StringBuilder("scene " + SceneName(activeIndex) + ", time " + Time.time.ToString("F1") + " s\n");
            foreach (GameObject r in roots.ToList()) Describe(r.transform, 0, sb);
            return sb.ToString();
        }
        static void Describe(Transform t, int depth, StringBuilder sb)
        {
            GameObject g = t.gameObject;
            if (!g.activeInHierarchy) return;
            sb.Append(' ', depth * 2).Append(g.name);
            foreach (Component c in g.components)
            {
                if (c is Text text && text.text.Length > 0) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
                else if (c is Button b) sb.Append(b.interactable ? " [button]" : " [button, disabled]");
                else if (c is InputField f) sb.Append(" [input \"").Append(f.text).Append("\"]");
                else if (c is Slider s) sb.Append(" [slider ").Append(s.value).Append(']');
            }
            sb.Append('\n');
            foreach (Transform child in t.children) Describe(child, depth + 1, sb);
        }
    }
}
