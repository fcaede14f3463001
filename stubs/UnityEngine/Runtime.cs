// Stand-in for UnityEngine (not the real engine): time, keyboard input, application info, player
// preferences (in memory), colour parsing, screenshots (a blank placeholder PNG), screen size and logging.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>Advanced by EngineHost.BeginFrame.</summary>
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static float unscaledTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static int frameCount { get; internal set; }

        internal static void Advance(float delta)
        {
            unscaledDeltaTime = delta;
            unscaledTime += delta;
            // In this stub, deltaTime always equals the raw delta, so time advances exactly with
            // unscaledTime. In Unity, deltaTime is the unscaled delta times Time.timeScale, capped
            // by Time.maximumDeltaTime.
            deltaTime = delta;
            time += deltaTime;
            frameCount++;
        }

        internal static void ResetClock()
        {
            time = 0f;
            deltaTime = 0f;
            unscaledTime = 0f;
            unscaledDeltaTime = 0f;
            frameCount = 0;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282,
        F2 = 283,
        F3 = 284,
        F4 = 285,
        F5 = 286,
        F6 = 287,
        F7 = 288,
        F8 = 289,
        F9 = 290,
        F10 = 291,
        F11 = 292,
        F12 = 293,
        F13 = 294,
        F14 = 295,
        F15 = 296,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308
    }

    /// <summary>Keys are set per frame by EngineHost.BeginFrame.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> pressedThisFrame = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return pressedThisFrame.Contains(key);
        }

        internal static void SetKeys(IEnumerable<KeyCode> keys)
        {
            pressedThisFrame.Clear();
            if (keys != null)
            {
                pressedThisFrame.UnionWith(keys);
            }
        }
    }

    public static class Application
    {
        static Application()
        {
            isPlaying = true;
        }

        /// <summary>Settable here so a host can give the app identifier.</summary>
        public static string identifier { get; set; }

        public static bool runInBackground { get; set; }

        public static bool isPlaying { get; private set; }
    }

    /// <summary>Kept in memory only.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            // Nothing in this stub ever stores into values, so GetInt and GetString always return
            // defaultValue. Unity's PlayerPrefs also return values saved earlier with SetInt or
            // SetString.
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class ColorUtility
    {
        private static readonly Dictionary<string, Color> named = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase)
        {
            { "red", Color.red },
            { "green", Color.green },
            { "blue", Color.blue },
            { "white", Color.white },
            { "black", Color.black },
            { "gray", Color.gray },
            { "grey", Color.gray },
            { "clear", Color.clear },
            { "yellow", new Color(1f, 0.92156863f, 0.015686275f, 1f) },
            { "cyan", new Color(0f, 1f, 1f, 1f) },
            { "magenta", new Color(1f, 0f, 1f, 1f) }
        };

        /// <summary>Accepts #RGB, #RGBA, #RRGGBB, #RRGGBBAA and a few colour names.</summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color(0f, 0f, 0f, 0f);
            if (string.IsNullOrEmpty(htmlString))
            {
                return false;
            }
            if (htmlString[0] != '#')
            {
                return named.TryGetValue(htmlString, out color);
            }
            string hex = htmlString.Substring(1);
            if (hex.Length == 3 || hex.Length == 4)
            {
                string expanded = string.Empty;
                foreach (char digit in hex)
                {
                    expanded += new string(digit, 2);
                }
                hex = expanded;
            }
            if (hex.Length != 6 && hex.Length != 8)
            {
                return false;
            }
            uint value;
            if (!uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                return false;
            }
            if (hex.Length == 6)
            {
                value = (value << 8) | 0xFF;
            }
            color = new Color32((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value);
            return true;
        }
    }

    public static class ScreenCapture
    {
        // A 1x1 transparent PNG; nothing is rendered in the stand-in.
        private static readonly byte[] placeholderPng =
        {
            0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A,
            0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52,
            0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x01, 0x08, 0x06, 0x00, 0x00, 0x00,
            0x1F, 0x15, 0xC4, 0x89,
            0x00, 0x00, 0x00, 0x0B, 0x49, 0x44, 0x41, 0x54,
            0x78, 0x9C, 0x63, 0x60, 0x00, 0x02, 0x00, 0x00, 0x05, 0x00, 0x01,
            0x7A, 0x5E, 0xAB, 0x3F,
            0x00, 0x00, 0x00, 0x00, 0x49, 0x45, 0x4E, 0x44,
            0xAE, 0x42, 0x60, 0x82
        };

        /// <summary>Writes a blank placeholder PNG to the path.</summary>
        public static void CaptureScreenshot(string filename)
        {
            string directory = Path.GetDirectoryName(Path.GetFullPath(filename));
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            // This stub writes the file at once, so it exists when the call returns; Unity writes
            // the capture only after the frame has rendered.
            File.WriteAllBytes(filename, placeholderPng);
        }
    }

    public static class Screen
    {
        public static int width
        {
            // Fixed at 1920 by 1080 in this stub; Unity reports the current size of the game
            // window or screen.
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }
    }

    /// <summary>Writes to the console.</summary>
    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }
}
