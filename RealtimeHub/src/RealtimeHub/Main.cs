/*
 * Sets up a mod-manager mod that creates one persistent object holding the RemoteSync link and the
 * MultiplayerSession, reads launch options from the command line, and then drives everything from
 * the per-frame update callback. Load must run first: it builds both components and registers the
 * GUI, update and unload callbacks. OnUnload shuts the components down and clears the references,
 * after which the GUI and update callbacks return at once. Each frame, OnUpdate ticks the link and
 * the session, handles the F8/F9 toggles, and starts a session once a given scene and both planets
 * exist. It also shows or hides the mod manager's overlay through reflection and, for one launch
 * option, enters a level, arms autoplay and saves timed screenshots to the temp folder.
 */
using System;
using System.IO;
using System.Reflection;
using App.Lobby;
using Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModManagerNet;

namespace RealtimeHub
{
    public static class Main
    {
        private static RemoteSync rpcManager;
        private static MultiplayerSession session;
        private static GameObject rpcObject;

        /// <summary>
        /// Stays at default(Facing) unless a role argument was found in Load; the default value
        /// means auto-start, its log line and its result screenshot never happen.
        /// </summary>
        private static Facing launchRole;
        /// <summary>
        /// Set once the automatic start has run, so it runs only once; it also gates the single
        /// result screenshot.
        /// </summary>
        private static bool sessionStarted;
        private static bool isOEResultSaved = false;
        /// <summary>
        /// Absolute times below are compared with Time.unscaledTime, so pausing or time scaling
        /// does not delay them.
        /// </summary>
        private static float oeResultArmTime = 0f;
        private static bool oePublicPlayCommandPending = false;
        private static bool oeLevelEntered = false;
        /// <summary>
        /// Number of timed level screenshots taken so far; it also numbers their file names from 1.
        /// </summary>
        private static int oeScreenshotCount = 0;
        private static float oeEnterLevelTime = 0f;
        private static float oeScreenshotTime = 0f;

        /// <summary>
        /// Each requested flag comes from Load and each done flag stops the reflection attempts
        /// once they succeed; a failed attempt is retried on the next frame while the scene
        /// matches.
        /// </summary>
        private static bool overlayHidden;
        private static bool hideOverlayRequested;
        private static bool overlayShown;
        private static bool showOverlayRequested;

        /// <summary>
        /// Holds the text field's value between GUI frames; Join sends whatever is typed here.
        /// </summary>
        private static string peerSteamId = string.Empty;

        private static bool oeAutoplayArmed;
        /// <summary>
        /// Zero means the autoplay steps are not yet scheduled; afterwards it holds the next time
        /// they may run.
        /// </summary>
        private static float oeScreenshotNextTime = 0f;

        private static Action<UnityModManager.ModEntry> onGuiAction;
        private static Action<UnityModManager.ModEntry, float> onUpdateAction;
        private static Func<UnityModManager.ModEntry, bool> onUnloadFunc;

        public static bool Load(UnityModManager.ModEntry modEntry)
        {
            rpcObject = new GameObject(StringTable.StringAt0());
            // Keeps the object, and with it both components, alive across scene loads.
            UnityEngine.Object.DontDestroyOnLoad(rpcObject);
            rpcManager = rpcObject.AddComponent<RemoteSync>();
            rpcManager.Initialize(modEntry.Logger);
            // The session is initialized with the link, so the link must be created and
            // initialized before it.
            session = rpcObject.AddComponent<MultiplayerSession>();
            session.Initialize(rpcManager, modEntry.Logger);

            string[] args = Environment.GetCommandLineArgs();
            string appId = Application.identifier ?? StringTable.StringAt1();
            // Compares the app identifier case-insensitively with three values; a null identifier
            // falls back to a fixed string before comparing.
            showOverlayRequested = string.Equals(appId, StringTable.StringAt2(), StringComparison.OrdinalIgnoreCase)
                                || string.Equals(appId, StringTable.StringAt3(), StringComparison.OrdinalIgnoreCase)
                                || string.Equals(appId, StringTable.StringAt4(), StringComparison.OrdinalIgnoreCase);
            // Array.IndexOf matches whole arguments with ordinary, case-sensitive string equality;
            // this option also counts as a request to hide the overlay.
            oePublicPlayCommandPending = Array.IndexOf(args, StringTable.StringAt5()) >= 0;

            hideOverlayRequested = oePublicPlayCommandPending
                             || Array.IndexOf(args, StringTable.StringAt6()) >= 0
                             || Array.IndexOf(args, StringTable.StringAt7()) >= 0
                             || Array.IndexOf(args, StringTable.StringAt8()) >= 0
                             || Array.IndexOf(args, StringTable.StringAt9()) >= 0;

            // If arguments for both roles are present, this first branch wins and the role is
            // Right.
            if (Array.IndexOf(args, StringTable.StringAt10()) >= 0 || Array.IndexOf(args, StringTable.StringAt11()) >= 0)
                launchRole = Facing.Right;
            else if (Array.IndexOf(args, StringTable.StringAt12()) >= 0)
                launchRole = Facing.Down;

            if (launchRole != default(Facing))
                modEntry.Logger.Log(string.Concat(StringTable.StringAt13(), launchRole, StringTable.StringAt14()));

            modEntry.OnGUI = onGuiAction = OnGUI;
            modEntry.OnUpdate = onUpdateAction = OnUpdate;
            modEntry.OnUnload = onUnloadFunc = OnUnload;

            modEntry.Logger.Log(StringTable.StringAt15());
            return true;
        }

        /// <summary>
        /// The mod manager's settings page: the link status, this player's Steam ID, and hosting or
        /// joining a Steam link by the other player's Steam ID.
        /// </summary>
        private static void OnGUI(UnityModManager.ModEntry modEntry)
        {
            if (rpcManager == null) return;
            GUILayout.Label(rpcManager.StatusText);
            GUILayout.Label("Your Steam ID: " + rpcManager.LocalSteamId);
            peerSteamId = GUILayout.TextField(peerSteamId);
            if (GUILayout.Button("Host")) rpcManager.Host();
            if (GUILayout.Button("Join")) rpcManager.JoinPeer(peerSteamId);
        }

        private static void OnUpdate(UnityModManager.ModEntry modEntry, float dt)
        {
            if (rpcManager == null) return;

            rpcManager.Tick(dt);
            if (session != null) session.Tick(dt);

            bool inputBlocked = session != null && session.InSession;

            // F8 stops a session already open in the Right role; otherwise it starts one in that
            // role, including when a Down session is open. F9 below does the same for Down.
            if (!inputBlocked && Input.GetKeyDown(KeyCode.F8))
            {
                if (rpcManager.IsSessionOpen && rpcManager.Role == Facing.Right)
                    rpcManager.StopSession();
                else
                    rpcManager.StartSession(Facing.Right);
            }

            if (!inputBlocked && Input.GetKeyDown(KeyCode.F9))
            {
                if (rpcManager.IsSessionOpen && rpcManager.Role == Facing.Down)
                    rpcManager.StopSession();
                else
                    rpcManager.StartSession(Facing.Down);
            }

            // Starts the session once the scene matches and the controller has both planets. It
            // then sets two timers, for example a start at t=10 allows level entry at 14 and takes
            // the result screenshot at 18.
            if (launchRole != default(Facing) && !sessionStarted)
            {
                if (SceneManager.GetActiveScene().name == StringTable.StringAt16() && scrController.instance != null && scrController.instance.planetRed != null && scrController.instance.planetBlue != null)
                {
                    rpcManager.StartSession(launchRole);
                    sessionStarted = true;
                    oeResultArmTime = Time.unscaledTime + 8f;
                    oeEnterLevelTime = Time.unscaledTime + 4f;
                    modEntry.Logger.Log(string.Concat(StringTable.StringAt13(), launchRole, StringTable.StringAt17()));
                }
            }

            if (hideOverlayRequested && !overlayHidden)
            {
                Scene scene = SceneManager.GetActiveScene();
                if (scene.name == StringTable.StringAt16())
                {
                    overlayHidden = HideModOverlay(modEntry);
                    rpcManager.IsOverlayHidden = overlayHidden;
                }
            }

            if (showOverlayRequested && !hideOverlayRequested && !overlayShown)
            {
                Scene scene = SceneManager.GetActiveScene();
                if (scene.name == StringTable.StringAt16())
                {
                    // Not tried when hiding was requested, so hiding takes priority.
                    overlayShown = ShowModOverlay(modEntry);
                }
            }

            // Waits for a live peer. Without a launch role the entry timer stays 0, so entry
            // happens as soon as the scene matches.
            if (oePublicPlayCommandPending && !oeLevelEntered && rpcManager.IsPeerAlive)
            {
                if (SceneManager.GetActiveScene().name == StringTable.StringAt16()
                    && Time.unscaledTime >= oeEnterLevelTime && scrController.instance != null)
                {
                    oeLevelEntered = true;
                    // The first timed screenshot is due 9 s after the level is entered.
                    oeScreenshotTime = Time.unscaledTime + 9f;
                    modEntry.Logger.Log(StringTable.StringAt18());
                    scrController.instance.EnterLevel(StringTable.StringAt19(), false);
                }
            }

            // Waits until the level has loaded as a game world with more than one floor before
            // working with the controller.
            if (oePublicPlayCommandPending && oeLevelEntered && ADOBase.lm != null && ADOBase.lm.isgameworld && ADOBase.lm.listFloors != null && ADOBase.lm.listFloors.Count > 1 && scrController.instance != null)
            {
                scrController controller = scrController.instance;
                scrPlanet planet = controller.chosenPlanet;
                scrPlayer player = controller.playerOne;
                if (planet != null && player != null)
                {
                    if (oeScreenshotNextTime <= 0f)
                    {
                        // The first qualifying frame only schedules the arming step 2 s ahead.
                        oeScreenshotNextTime = Time.unscaledTime + 2f;
                    }
                    else if (!oeAutoplayArmed && Time.unscaledTime >= oeScreenshotNextTime)
                    {
                        // While still in the Start state it calls ChangeToStartState, retries 0.75
                        // s later and returns. This skips the screenshot checks for this frame.
                        if (controller.currentState == States.Start)
                        {
                            controller.ChangeToStartState();
                            oeScreenshotNextTime = Time.unscaledTime + 0.75f;
                            modEntry.Logger.Log(StringTable.StringAt20());
                            return;
                        }

                        // Arming happens once. Autoplay is toggled only when the player is not
                        // already on auto, since the toggle would otherwise turn it off.
                        oeAutoplayArmed = true;
                        if (!player.auto && scrUIController.instance != null)
                        {
                            scrUIController.instance.ToggleAutoplay();
                        }
                        controller.levelWasSkipped = true;
                        modEntry.Logger.Log(string.Concat(StringTable.StringAt21(), controller.currentState, StringTable.StringAt22(), player.auto, StringTable.StringAt23()));
                    }
                    else if (oeAutoplayArmed && controller.levelWasSkipped && controller.currentState != States.Checkpoint)
                    {
                        // After arming, the skip flag is cleared again on the first frame whose
                        // state is not Checkpoint.
                        controller.levelWasSkipped = false;
                    }
                }
            }

            const int maxScreenshots = 3;

            // Each capture schedules the next one 5 s after it; entering at t=20 gives shots at
            // about 29, 34 and 39, numbered 1 to 3.
            if (oePublicPlayCommandPending && oeLevelEntered && oeScreenshotCount < maxScreenshots && Time.unscaledTime >= oeScreenshotTime)
            {
                // The Right role gets one file name; any other role, including none, gets the
                // other.
                string name = launchRole != Facing.Right ? StringTable.StringAt25() : StringTable.StringAt24();
                string path = Path.Combine(Path.GetTempPath(), StringTable.StringAt26() + name + StringTable.StringAt27() + (oeScreenshotCount + 1) + StringTable.StringAt28());
                ScreenCapture.CaptureScreenshot(path);
                oeScreenshotCount++;
                oeScreenshotTime = Time.unscaledTime + 5f;
                modEntry.Logger.Log(StringTable.StringAt29() + path);
            }

            // One result screenshot is taken per run, on the timer set at auto-start and
            // independent of level entry.
            if (sessionStarted && !isOEResultSaved && Time.unscaledTime >= oeResultArmTime)
            {
                string name = launchRole != Facing.Right ? StringTable.StringAt25() : StringTable.StringAt24();
                string path = Path.Combine(Path.GetTempPath(), StringTable.StringAt26() + name + StringTable.StringAt28());
                ScreenCapture.CaptureScreenshot(path);
                isOEResultSaved = true;
                modEntry.Logger.Log(StringTable.StringAt30() + path);
            }
        }

        /// <summary>
        /// Finds a nested type of UnityModManager, reads a non-public static field of it as the
        /// instance, and calls a public instance method taking a bool with false. If any lookup
        /// finds nothing it returns false and the caller retries next frame. An exception is logged
        /// as a warning and also returns false.
        /// </summary>
        private static bool HideModOverlay(UnityModManager.ModEntry modEntry)
        {
            try
            {
                Type modTrayType = typeof(UnityModManager).GetNestedType(StringTable.StringAt31(), BindingFlags.Public | BindingFlags.NonPublic);
                FieldInfo visibleField = modTrayType != null ? modTrayType.GetField(StringTable.StringAt32(), BindingFlags.NonPublic | BindingFlags.Static) : null;
                object modTrayInstance = visibleField != null ? visibleField.GetValue(null) : null;
                MethodInfo setVisibleMethod = modTrayType != null
                    ? modTrayType.GetMethod(StringTable.StringAt33(), BindingFlags.Public | BindingFlags.Instance, null, new Type[] { typeof(bool) }, null)
                    : null;

                if (modTrayInstance == null || setVisibleMethod == null) return false;

                setVisibleMethod.Invoke(modTrayInstance, new object[] { false });
                modEntry.Logger.Log(StringTable.StringAt34());
                return true;
            }
            catch (Exception ex)
            {
                modEntry.Logger.Warning(StringTable.StringAt35() + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Does the same lookups as HideModOverlay but passes true; its result decides whether the
        /// show attempt is repeated.
        /// </summary>
        private static bool ShowModOverlay(UnityModManager.ModEntry modEntry)
        {
            try
            {
                Type modTrayType = typeof(UnityModManager).GetNestedType(StringTable.StringAt31(), BindingFlags.Public | BindingFlags.NonPublic);
                FieldInfo visibleField = modTrayType != null ? modTrayType.GetField(StringTable.StringAt32(), BindingFlags.NonPublic | BindingFlags.Static) : null;
                object modTrayInstance = visibleField != null ? visibleField.GetValue(null) : null;
                MethodInfo setVisibleMethod = modTrayType != null
                    ? modTrayType.GetMethod(StringTable.StringAt33(), BindingFlags.Public | BindingFlags.Instance, null, new Type[] { typeof(bool) }, null)
                    : null;

                if (modTrayInstance == null || setVisibleMethod == null) return false;

                setVisibleMethod.Invoke(modTrayInstance, new object[] { true });
                modEntry.Logger.Log(StringTable.StringAt36());
                return true;
            }
            catch (Exception ex)
            {
                modEntry.Logger.Warning(StringTable.StringAt37() + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Shuts down the link and the session before destroying their object. Clearing the fields
        /// makes the GUI and update callbacks return early if they still run. Returns true.
        /// </summary>
        private static bool OnUnload(UnityModManager.ModEntry modEntry)
        {
            if (rpcManager != null) rpcManager.Shutdown();
            if (session != null) session.Shutdown();
            if (rpcObject != null) UnityEngine.Object.Destroy(rpcObject);
            rpcManager = null;
            session = null;
            rpcObject = null;
            return true;
        }
    }
}
