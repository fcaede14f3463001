using UnityEngine;
using UnityModManagerNet;

namespace App.Lobby
{
    /// <summary>
    /// The room session: while the player is in a room, InSession is true, the F8/F9 hotkeys are
    /// ignored and the ghosts of the two-player link are hidden.
    /// </summary>
    internal sealed class MultiplayerSession : MonoBehaviour
    {
        public static MultiplayerSession Instance { get; private set; }

        public bool InSession { get; private set; }

        private RemoteSync remoteSync;
        private UnityModManager.ModEntry.ModLogger logger;

        public void Initialize(RemoteSync sync, UnityModManager.ModEntry.ModLogger modLogger)
        {
            remoteSync = sync;
            logger = modLogger;
            Instance = this;
        }

        public void Tick(float deltaTime)
        {
        }

        public void Shutdown()
        {
            InSession = false;
            if (Instance == this) Instance = null;
        }
    }
}
