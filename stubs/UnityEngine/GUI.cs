// Stand-in for UnityEngine (not the real engine): immediate-mode GUI. Nothing is drawn; each call records
// its text for EngineHost.RunGUI, and the host can queue typed text and button presses.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
            normal = new GUIStyleState { textColor = Color.black };
        }

        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment;
            fontStyle = other.fontStyle;
            fontSize = other.fontSize;
            normal = new GUIStyleState { textColor = other.normal.textColor };
        }

        public TextAnchor alignment { get; set; }

        public FontStyle fontStyle { get; set; }

        public int fontSize { get; set; }

        public GUIStyleState normal { get; set; }
    }

    public class GUISkin
    {
        public GUISkin()
        {
            label = new GUIStyle();
            box = new GUIStyle();
            button = new GUIStyle();
            textField = new GUIStyle();
        }

        public GUIStyle label { get; set; }

        public GUIStyle box { get; set; }

        public GUIStyle button { get; set; }

        public GUIStyle textField { get; set; }
    }

    public static class GUI
    {
        private static GUISkin currentSkin = new GUISkin();

        /// <summary>
        /// Only a getter is declared, so the skin cannot be replaced the way Unity's settable
        /// GUI.skin allows; ResetSkin swaps in a fresh one instead.
        /// </summary>
        public static GUISkin skin
        {
            get { return currentSkin; }
        }

        public static void Box(Rect position, string text)
        {
            GuiRecord.Draw(text);
        }

        public static void Label(Rect position, string text)
        {
            GuiRecord.Draw(text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            // The style argument is ignored and only the text is recorded, whereas Unity draws the
            // label with that style.
            GuiRecord.Draw(text);
        }

        internal static void ResetSkin()
        {
            currentSkin = new GUISkin();
        }
    }

    /// <summary>Layout options are accepted and ignored.</summary>
    public sealed class GUILayoutOption
    {
        internal GUILayoutOption()
        {
        }
    }

    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options)
        {
            GuiRecord.Draw(text);
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            // Returns true only when the host queued a press whose label equals this text, and
            // that press is then consumed; Unity returns true when the user clicks the button.
            GuiRecord.Draw(text);
            return GuiRecord.TakePress(text);
        }

        /// <summary>Returns the text queued with EngineHost.TypeText, if any, else the text given.</summary>
        public static string TextField(string text, params GUILayoutOption[] options)
        {
            string result = GuiRecord.TakeTyped(text);
            GuiRecord.Draw(result);
            return result;
        }
    }

    /// <summary>What the current GUI pass drew, and the input queued by the host.</summary>
    internal static class GuiRecord
    {
        private static readonly List<string> drawn = new List<string>();
        private static string typedText;
        private static string pressedButton;

        internal static List<string> Drawn
        {
            get { return drawn; }
        }

        internal static void Draw(string text)
        {
            drawn.Add(text ?? string.Empty);
        }

        internal static bool TakePress(string label)
        {
            if (pressedButton != null && pressedButton == label)
            {
                pressedButton = null;
                return true;
            }
            return false;
        }

        internal static string TakeTyped(string current)
        {
            if (typedText == null)
            {
                return current;
            }
            string result = typedText;
            typedText = null;
            return result;
        }

        internal static void QueueText(string text)
        {
            typedText = text;
        }

        internal static void QueuePress(string label)
        {
            pressedButton = label;
        }

        internal static void ClearPress()
        {
            pressedButton = null;
        }

        internal static void Clear()
        {
            drawn.Clear();
            typedText = null;
            pressedButton = null;
        }
    }
}
