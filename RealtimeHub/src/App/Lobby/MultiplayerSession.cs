using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Localization;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModManagerNet;

namespace App.Lobby
{
    /// <summary>
    /// The room session. In level select it keeps the room hub built. Stepping on the hub's
    /// entrance tile joins this mod's main Steam lobby, or creates it when there is none; stepping
    /// on the exit tile leaves it. While in a room, InSession is true, the F8/F9 hotkeys are
    /// ignored, the ghosts of the two-player link are hidden and the hub's board lists the members.
    /// </summary>
    internal sealed class MultiplayerSession : MonoBehaviour
    {
        private const float BoardRefreshInterval = 0.5f;

        public static MultiplayerSession Instance { get; private set; }

        public bool InSession
        {
            get { return room != null; }
        }

        private RemoteSync remoteSync;
        private UnityModManager.ModEntry.ModLogger logger;
        private FloorPreviewer hub;
        private int hubScene = -1;
        private bool hubBuilt;
        private scrFloor lastFloor;
        private LobbyHandle room;
        private string memberKey;
        private float nextBoardRefresh;
        private Task<Steamworks.Data.Lobby[]> lookup;
        private Task<Steamworks.Data.Lobby?> creation;
        private Task<RoomEnter> entry;
        private Steamworks.Data.Lobby joining;

        public void Initialize(RemoteSync sync, UnityModManager.ModEntry.ModLogger modLogger)
        {
            remoteSync = sync;
            logger = modLogger;
            hub = new FloorPreviewer(modLogger);
            Instance = this;
        }

        public void Tick(float deltaTime)
        {
            // The hub's objects go with the scene they were built in, so a new scene starts over.
            Scene scene = SceneManager.GetActiveScene();
            if (scene.handle != hubScene)
            {
                hubScene = scene.handle;
                hub.ResetState();
            }
            bool built = hub.ShowPlan();
            if (built != hubBuilt)
            {
                hubBuilt = built;
                memberKey = null;
            }
            scrFloor floor = scrController.instance != null ? scrController.instance.currFloor : null;
            if (floor != lastFloor)
            {
                lastFloor = floor;
                if (floor != null && floor == hub.TargetFloor && room == null && lookup == null && creation == null && entry == null) FindRoom();
                else if (floor != null && floor == hub.ExitFloor && room != null) LeaveRoom();
            }
            PollRoomTasks();
            if (room != null && (memberKey == null || Time.unscaledTime >= nextBoardRefresh)) RefreshBoard();
        }

        public void Shutdown()
        {
            if (room != null) LeaveRoom();
            hub.ClearPreview();
            if (Instance == this) Instance = null;
        }

        private void FindRoom()
        {
            if (!remoteSync.IsSteamReady())
            {
                logger.Warning("Steam is not ready; no room was joined.");
                return;
            }
            // The lobbies that LobbyOptions.WriteTo marks as this mod's.
            lookup = SteamMatchmaking.LobbyList
                .WithKeyValue(StringTable.StringAt162(), StringTable.StringAt163())
                .WithKeyValue(StringTable.StringAt164(), StringTable.StringAt165())
                .RequestAsync();
        }

        private void PollRoomTasks()
        {
            if (lookup != null && lookup.IsCompleted)
            {
                bool failed = lookup.IsFaulted;
                Steamworks.Data.Lobby[] found = failed ? null : lookup.Result;
                lookup = null;
                if (failed)
                {
                    logger.Error("Looking up the rooms failed; no room was joined.");
                    return;
                }
                foreach (Steamworks.Data.Lobby lobby in found ?? new Steamworks.Data.Lobby[0])
                {
                    if (!LobbyOptions.ReadFrom(lobby).IsLocked) continue;
                    joining = lobby;
                    entry = lobby.Join();
                    return;
                }
                LobbyOptions options = new LobbyOptions { IsLocked = true };
                options.Normalize();
                creation = SteamMatchmaking.CreateLobbyAsync(options.MaxPlayers);
            }
            if (creation != null && creation.IsCompleted)
            {
                Steamworks.Data.Lobby? created = creation.IsFaulted ? null : creation.Result;
                creation = null;
                if (!created.HasValue)
                {
                    logger.Error("Creating the main room failed; no room was joined.");
                    return;
                }
                new LobbyOptions { IsLocked = true }.WriteTo(created.Value);
                created.Value.SetPublic();
                EnterRoom(created.Value);
            }
            if (entry != null && entry.IsCompleted)
            {
                RoomEnter result = entry.IsFaulted ? RoomEnter.Error : entry.Result;
                entry = null;
                if (result != RoomEnter.Success)
                {
                    logger.Error("Joining the main room failed (" + result + "); no room was joined.");
                    return;
                }
                EnterRoom(joining);
            }
        }

        private void EnterRoom(Steamworks.Data.Lobby lobby)
        {
            room = new LobbyHandle { Lobby = lobby, Options = LobbyOptions.ReadFrom(lobby) };
            memberKey = null;
            // Entering a room ends any two-player link.
            remoteSync.ShowStatus("In room " + room.Options.Title);
            logger.Log("Joined room " + room.Options.Title + " (" + lobby.Id + ").");
        }

        private void LeaveRoom()
        {
            room.Lobby.Leave();
            logger.Log("Left room " + room.Options.Title + ".");
            room = null;
            hub.UpdateInfoText(null, null, StringTable.StringAt1());
        }

        /// <summary>Lists the room's members on the board when they have changed.</summary>
        private void RefreshBoard()
        {
            nextBoardRefresh = Time.unscaledTime + BoardRefreshInterval;
            List<ItemRecord> members = new List<ItemRecord>();
            StringBuilder key = new StringBuilder();
            foreach (Friend member in room.Lobby.Members)
            {
                members.Add(new ItemRecord { Key = member.Id, Label = member.Name });
                key.Append(member.Id).Append(',');
            }
            if (key.ToString() == memberKey) return;
            memberKey = key.ToString();
            hub.UpdateInfoText(room.Options, members, room.Note);
            logger.Log("Room " + room.Options.Title + ": " + members.Count + " members.");
        }
    }
}
