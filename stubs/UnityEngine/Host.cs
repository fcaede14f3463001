// Stand-in for UnityEngine (not the real engine): the engine loop, driven by a host program or tests.
//
// Host API (exists only in this stand-in, not in the real engine):
//   EngineHost.Reset()
//       Destroys every object, clears the registry and starts one fresh, empty active scene ("Untitled").
//       Zeroes Time and clears input, PlayerPrefs, the GUI record, pending GUI input and
//       Application.identifier (null).
//   EngineHost.BeginFrame(float deltaTime, params KeyCode[] keysDown)
//       Advances Time (time and unscaledTime by deltaTime, deltas, frameCount) and
//       sets the keys pressed this frame; Input.GetKeyDown is true only for them until the next BeginFrame.
//   EngineHost.RunUpdate()
//       For every live MonoBehaviour that is enabled on an active-in-hierarchy GameObject (over a snapshot):
//       Start once before its first Update, then Update. Methods are found by name, any visibility.
//   EngineHost.RunGUI(Action hostGui = null) -> IList<string>
//       Clears the GUI record, calls OnGUI on every live enabled, active MonoBehaviour, then hostGui, and
//       returns the texts drawn in this pass in order (Box/Label/Button texts and TextField contents).
//       The same list is kept in EngineHost.LastGUI.
//   EngineHost.TypeText(string text)
//       The next GUILayout.TextField call returns this text (then it is cleared).
//   EngineHost.PressButton(string label)
//       In the next GUI pass, the GUILayout.Button with exactly that label returns true once.
//
// As in the engine, an exception thrown by Awake/Start/Update/OnGUI is logged (Debug.LogError) and the
// loop goes on with the next behaviour.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static IList<string> lastGui = new string[0];

        /// <summary>Texts drawn by the last RunGUI pass.</summary>
        public static IList<string> LastGUI
        {
            get { return lastGui; }
        }

        public static void Reset()
        {
            ObjectRegistry.DestroyAll();
            SceneManager.ResetScenes();
            Shader.ClearCache();
            Time.ResetClock();
            Input.SetKeys(null);
            PlayerPrefs.DeleteAll();
            GuiRecord.Clear();
            GUI.ResetSkin();
            lastGui = new string[0];
            Application.identifier = null;
            Application.runInBackground = false;
        }

        public static void BeginFrame(float deltaTime, params KeyCode[] keysDown)
        {
            Time.Advance(deltaTime);
            Input.SetKeys(keysDown);
        }

        public static void RunUpdate()
        {
            foreach (MonoBehaviour behaviour in ObjectRegistry.OfType<MonoBehaviour>())
            {
                if (!IsRunning(behaviour))
                {
                    continue;
                }
                EngineLoop.CallAwake(behaviour);
                if (!behaviour.Started)
                {
                    behaviour.Started = true;
                    EngineLoop.Call(behaviour, "Start");
                }
                if (IsRunning(behaviour))
                {
                    EngineLoop.Call(behaviour, "Update");
                }
            }
        }

        public static IList<string> RunGUI(Action hostGui = null)
        {
            GuiRecord.Drawn.Clear();
            foreach (MonoBehaviour behaviour in ObjectRegistry.OfType<MonoBehaviour>())
            {
                if (IsRunning(behaviour))
                {
                    EngineLoop.Call(behaviour, "OnGUI");
                }
            }
            if (hostGui != null)
            {
                hostGui();
            }
            GuiRecord.ClearPress();
            lastGui = GuiRecord.Drawn.ToArray();
            return lastGui;
        }

        public static void TypeText(string text)
        {
            GuiRecord.QueueText(text);
        }

        public static void PressButton(string label)
        {
            GuiRecord.QueuePress(label);
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }
    }

    /// <summary>Calls the engine messages (Awake, Start, Update, OnGUI) by reflection.</summary>
    internal static class EngineLoop
    {
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        internal static void CallAwake(Component component)
        {
            if (component.Awakened || !(component is MonoBehaviour))
            {
                return;
            }
            component.Awakened = true;
            Call(component, "Awake");
        }

        /// <summary>Awake for every not yet awakened behaviour in an active hierarchy.</summary>
        internal static void AwakeHierarchy(GameObject root)
        {
            foreach (MonoBehaviour behaviour in root.GetComponentsInChildren<MonoBehaviour>(false))
            {
                if (behaviour)
                {
                    CallAwake(behaviour);
                }
            }
        }

        internal static void Call(Component component, string methodName)
        {
            MethodInfo method = Find(component.GetType(), methodName);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(component, null);
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogError(exception.InnerException ?? exception);
            }
        }

        private static MethodInfo Find(Type type, string methodName)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, methodName);
            MethodInfo method;
            if (methods.TryGetValue(key, out method))
            {
                return method;
            }
            for (Type current = type; current != null && current != typeof(MonoBehaviour); current = current.BaseType)
            {
                method = current.GetMethod(methodName, AnyInstance, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    break;
                }
            }
            methods[key] = method;
            return method;
        }
    }
}
