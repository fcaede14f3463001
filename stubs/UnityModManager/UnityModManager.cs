// Stand-in for Unity Mod Manager (UnityModManagerNet), not the real mod manager: the mod entry
// that a host hands to a mod's entry method, with a logger that prints to standard output, and
// the manager's window, which a host starts by adding the UI component to an object.
using System;
using UnityEngine;

namespace UnityModManagerNet
{
    public class UnityModManager
    {
        public class ModEntry
        {
            public readonly ModInfo Info;
            public readonly string Path;
            public readonly ModLogger Logger;
            public Action<ModEntry> OnGUI;
            public Action<ModEntry, float> OnUpdate;
            public Func<ModEntry, bool> OnUnload;

            public ModEntry(ModInfo info, string path)
            {
                Info = info;
                Path = path;
                Logger = new ModLogger(info.Id);
            }

            public class ModInfo
            {
                public string Id;
                public string DisplayName;
                public string Version;
                public string AssemblyName;
                public string EntryMethod;
            }

            public class ModLogger
            {
                private readonly string prefix;

                public ModLogger(string id)
                {
                    prefix = "[" + id + "] ";
                }

                public void Log(string text)
                {
                    Console.WriteLine(prefix + text);
                }

                public void Warning(string text)
                {
                    Console.WriteLine(prefix + "[Warning] " + text);
                }

                public void Error(string text)
                {
                    Console.WriteLine(prefix + "[Error] " + text);
                }
            }
        }

        /// <summary>The manager's window; Opened tells whether it is shown.</summary>
        public class UI : MonoBehaviour
        {
            private static UI mInstance;

            public static UI Instance
            {
                get { return mInstance; }
            }

            public bool Opened { get; private set; }

            private void Awake()
            {
                mInstance = this;
            }

            public void ToggleWindow(bool open)
            {
                Opened = open;
            }
        }
    }
}
