// Stand-in for UnityEngine (not the real engine): scenes. Loading is immediate: a new scene becomes
// active and every GameObject of the old scene is destroyed, except DontDestroyOnLoad roots.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        private readonly int sceneHandle;

        internal Scene(int handle)
        {
            sceneHandle = handle;
        }

        public int handle
        {
            get { return sceneHandle; }
        }

        public string name
        {
            get { return SceneManager.NameOf(sceneHandle); }
        }

        public static bool operator ==(Scene a, Scene b)
        {
            return a.sceneHandle == b.sceneHandle;
        }

        public static bool operator !=(Scene a, Scene b)
        {
            return a.sceneHandle != b.sceneHandle;
        }

        public override bool Equals(object other)
        {
            return other is Scene && ((Scene)other).sceneHandle == sceneHandle;
        }

        public override int GetHashCode()
        {
            return sceneHandle;
        }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        private static int nextHandle = 1;
        private static int activeHandle;
        private static int dontDestroyOnLoadHandle;

        internal static int ActiveHandle
        {
            get
            {
                if (activeHandle == 0)
                {
                    activeHandle = CreateScene("Untitled");
                }
                return activeHandle;
            }
        }

        internal static int DontDestroyOnLoadHandle
        {
            get
            {
                if (dontDestroyOnLoadHandle == 0)
                {
                    dontDestroyOnLoadHandle = CreateScene("DontDestroyOnLoad");
                }
                return dontDestroyOnLoadHandle;
            }
        }

        public static Scene GetActiveScene()
        {
            return new Scene(ActiveHandle);
        }

        /// <summary>Immediate: the old scene's GameObjects are destroyed and a new scene becomes active.</summary>
        public static void LoadScene(string sceneName)
        {
            int oldHandle = ActiveHandle;
            // In this stub any name makes a new scene. Unity instead logs an error and loads
            // nothing for a scene that is not in the build settings.
            activeHandle = CreateScene(sceneName);
            names.Remove(oldHandle);
            foreach (GameObject gameObject in ObjectRegistry.OfType<GameObject>())
            {
                if (gameObject && gameObject.transform.parent == null && gameObject.SceneHandle != dontDestroyOnLoadHandle && gameObject.SceneHandle != activeHandle)
                {
                    Object.DestroyImmediate(gameObject);
                }
            }
        }

        internal static string NameOf(int handle)
        {
            string name;
            return names.TryGetValue(handle, out name) ? name : null;
        }

        internal static void ResetScenes()
        {
            names.Clear();
            activeHandle = 0;
            dontDestroyOnLoadHandle = 0;
            activeHandle = CreateScene("Untitled");
        }

        private static int CreateScene(string sceneName)
        {
            int handle = nextHandle++;
            names[handle] = sceneName ?? string.Empty;
            return handle;
        }
    }
}
