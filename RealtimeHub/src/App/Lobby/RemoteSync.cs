/*
 * Keeps two game instances in step so each draws the other player's planets as ghosts. The link
 * runs over Steam P2P, or over a UDP loopback session when two instances share one machine. Tick
 * drives each frame in this order: hook Steam, track the scene, read packets, send heartbeats
 * until the peer answers, then send state frames and level info, and drop the peer after five
 * seconds of silence. Every packet carries a header of magic, version, kind and sequence, which
 * HandlePacket checks before it dispatches. UpdateGhosts interpolates between the last two
 * received frames and shows ghosts only when both sides report the same visible level title.
 * Initialize must run first, because ResetConnection and UpdateGhosts use the logger and ghost
 * pair it creates.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModManagerNet;
using Steamworks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Localization;
namespace App.Lobby {
    /// <summary>
    /// A MonoBehaviour whose per-frame work runs through the public Tick rather than an Update
    /// method. Drawing happens in Unity's OnGUI callback. Both transports share one set of fields,
    /// and IsSessionOpen chooses the transport at each send and receive.
    /// </summary>
    internal sealed class RemoteSync : MonoBehaviour {
        // ---- protocol ---------------------------------------------------
        private const int SteamChannel = 24731;
        /// <summary>
        /// First header field of every packet. HandlePacket drops any packet that does not start
        /// with it.
        /// </summary>
        private const uint PacketMagic = 0x42554852; // 'RHUB'
        /// <summary>
        /// Checked right after the magic. Peers built with different values silently ignore each
        /// other's packets, so any change to a packet layout below needs this bumped.
        /// </summary>
        private const byte ProtocolVersion = 8;
        /// <summary>
        /// Minimum gap between state sends, about 0.0167 s. Tick sends at most one state per call,
        /// so the real rate is also capped by the local frame rate. It is also the starting guess
        /// for frameInterval.
        /// </summary>
        private const float StateInterval = 1f / 60f;
        /// <summary>
        /// How often TickLevelInfo recomputes the level hash. A packet goes out only when the hash
        /// changes or the refresh interval below has run out.
        /// </summary>
        private const float LevelInterval = 0.10f;
        /// <summary>
        /// Level info is resent at least this often even when unchanged. This also catches a change
        /// that the hash missed through a collision.
        /// </summary>
        private const float LevelRefreshInterval = 2f;
        /// <summary>
        /// Heartbeats repeat at this gap, but only while the peer is not yet alive.
        /// </summary>
        private const float HeartbeatInterval = 0.15f;
        /// <summary>
        /// Seconds of receive silence before the peer counts as lost and the ghosts are hidden.
        /// TrackFrameRate also uses it as its measuring window.
        /// </summary>
        private const float PeerTimeout = 5.0f;
        /// <summary>
        /// The two loopback ports. The instance with Facing.Right binds the first and sends to the
        /// second, and the other instance does the reverse. Two instances on one machine must
        /// therefore pick opposite facings.
        /// </summary>
        private const int FirstLocalPort = 24741;
        private const int SecondLocalPort = 24742;
        /// <summary>
        /// The three caps limit capture and are checked again on read. Counts travel as single
        /// bytes, so each cap must stay at or below 255.
        /// </summary>
        private const int MaxSprites = 48;
        private const int MaxLines = 16;
        private const int MaxAbilities = 48;
        private const int MaxNoticeLines = 20;
        private const string LevelSelectScene = "scnLevelSelect";
        private const string GameScene = "scnGame";
        private const string CalibrationScene = "scnCalibration";
        private const string CustomLevelSelectScene = "scnCLS";

        /// <summary>
        /// Hides only the status box in OnGUI. The planet labels and the notice are still drawn.
        /// </summary>
        internal bool IsOverlayHidden { get; set; }

        public string StatusText { get { return statusText; } }
        /// <summary>
        /// True only for the UDP loopback session. Steam mode leaves role at Facing.Up, so this is
        /// also the switch between the two transports.
        /// </summary>
        public bool IsSessionOpen { get { return role != Facing.Up; } }
        public Facing Role { get { return role; } }
        public bool IsPeerAlive { get { return peerAlive; } }
        /// <summary>
        /// Facing.Right gets one label and every other role gets the other one. LocalLabel and
        /// RemoteLabel depend on exactly these two strings.
        /// </summary>
        public string RoleLabel { get { return role == Facing.Right ? StringTable.StringAt39() : StringTable.StringAt40(); } }
        public string LocalSteamId {
            get {
                try {
                    // Any exception from the Steam client is treated like an invalid client and
                    // returns the same fallback text.
                    return SteamClient.IsValid ? SteamClient.SteamId.ToString() : StringTable.StringAt41();
                } catch { return StringTable.StringAt41(); }
            }
        }
        /// <summary>
        /// Must be called before Host, JoinPeer, StartSession, Tick or any reset, because
        /// ResetConnection calls ghosts.Hide. runInBackground keeps heartbeats and state flowing
        /// while the window is unfocused, which matters when two instances share one screen.
        /// </summary>
        public void Initialize(UnityModManager.ModEntry.ModLogger modLogger) {
            logger = modLogger;
            ghosts = new PlanetGhostPair();
            Application.runInBackground = true;
            logger.Log(StringTable.StringAt42());
        }
        /// <summary>
        /// Starts Steam hosting with peerId still 0. The first session request or packet from any
        /// user then fixes the peer, in OnSessionRequest or ReceiveSteamPackets. isHost is set
        /// after ResetConnection because that call clears it.
        /// </summary>
        public void Host() {
            this.ResetConnection();
            if (!this.IsSteamReady()) {
                statusText = StringTable.StringAt43();
                return;
            }
            isHost = true;
            peerAlive = false;
            statusText = StringTable.StringAt44();
            logger.Log(StringTable.StringAt45() + this.LocalSteamId + StringTable.StringAt23());
        }
        /// <summary>
        /// Rejects text that does not parse as an unsigned 64-bit id, a zero id, and the local
        /// user's own id. Otherwise it records the peer and sends one heartbeat at once. Tick
        /// repeats heartbeats every 0.15 s until the host answers.
        /// </summary>
        public void JoinPeer(string peerText) {
            this.ResetConnection();
            if (!this.IsSteamReady()) {
                statusText = StringTable.StringAt43();
                return;
            }
            ulong id;
            if (!ulong.TryParse(peerText, out id) || id == 0UL || id == (ulong)SteamClient.SteamId) {
                statusText = StringTable.StringAt46();
                return;
            }
            isHost = false; peerId = id; peerAlive = false; heartbeatTimer = 0f;
            statusText = StringTable.StringAt47() + id + StringTable.StringAt48();
            this.SendHeartbeat();
            logger.Log(StringTable.StringAt49() + id + StringTable.StringAt23());
        }
        public void ShowStatus(string text) {
            // During a loopback session this only stops the session, and the text argument is not
            // shown because StopSession sets its own status.
            if (this.IsSessionOpen) { this.StopSession(); return; }
            // The reset request has to go out before ResetConnection clears the peer id and socket
            // it is sent through.
            this.SendResetRequest();
            this.ResetConnection();
            statusText = text;
        }
        /// <summary>
        /// Opens the UDP loopback session for one side. Facing.Up is ignored because that value
        /// means no session. Any previous Steam or loopback link is told to reset and then torn
        /// down before the new socket is bound.
        /// </summary>
        public void StartSession(Facing facing) {
            if (facing == Facing.Up) return;
            this.SendResetRequest();
            this.ResetConnection();
            try {
                // With Facing.Right this binds 24741 and sends to 24742, and with any other facing
                // it binds 24742 and sends to 24741.
                int localPort = facing == Facing.Right ? FirstLocalPort : SecondLocalPort;
                int remotePort = facing == Facing.Right ? SecondLocalPort : FirstLocalPort;
                udp = new UdpClient(AddressFamily.InterNetwork);
                // Non-blocking, so the receive loop never stalls a frame. ReceiveLocalPackets also
                // only calls Receive while Available is positive.
                udp.Client.Blocking = false;
                udp.Client.Bind(new IPEndPoint(IPAddress.Loopback, localPort));
                remoteEndPoint = new IPEndPoint(IPAddress.Loopback, remotePort);
                // peerId takes a fixed 2 or 1 here, the same value ReceiveLocalPackets passes as
                // the sender. It is nonzero, but ResetConnection skips Steam when the session is
                // open. lastReceiveTime set to -100 keeps stale timing from the previous link out
                // of the timeout check.
                role = facing; localSessionActive = true; isHost = facing == Facing.Right; peerId = facing == Facing.Right ? 2UL : 1UL; peerAlive = false; firstStateLogged = false; heartbeatTimer = 0f;
                stateTimer = 0f; levelTimer = 0f; levelRefreshTimer = 0f; lastLevelHash = 0; lastReceiveTime = -100f;
                // Screenshots may only start six seconds after the session opens, and the arm and
                // taken flags start over for each session.
                screenshotNotBefore = Time.unscaledTime + 6f; screenshotArmed = false; screenshotTaken = false;
                statusText = facing == Facing.Right ? StringTable.StringAt50() : StringTable.StringAt51();
                logger.Log(StringTable.StringAt52() + this.RoleLabel + StringTable.StringAt53() + localPort + StringTable.StringAt23());
                this.SendHeartbeat();
            } catch (Exception ex) {
                // A bind failure, such as the port already being taken, resets again so the role
                // goes back to Facing.Up and the error text becomes the status.
                this.ResetConnection(); statusText = StringTable.StringAt54() + ex.Message; logger.Error(statusText);
            }
        }
        public void StopSession() {
            // Tells the loopback peer to reset while the socket still exists, then closes it.
            this.SendResetRequest();
            this.ResetConnection();
            statusText = StringTable.StringAt55();
            localSessionActive = false;
            logger.Log(StringTable.StringAt56());
        }
        /// <summary>
        /// Called once per frame with the frame's delta time. Packets are read before any sending,
        /// so a heartbeat that arrives this frame can set peerAlive before the state and level
        /// timers are checked. In Steam mode nothing is sent until peerId is known. UpdateGhosts
        /// runs on every call, whatever the connection state.
        /// </summary>
        public void Tick(float deltaTime) {
            this.HookSteam();
            this.TrackScene();
            if (this.IsSessionOpen) {
                this.ReceiveLocalPackets();
                heartbeatTimer -= deltaTime;
                // Heartbeats go out only while the peer is silent. Once it answers, state and
                // level packets keep it alive instead.
                if (!peerAlive && heartbeatTimer <= 0f) this.SendHeartbeat();
                stateTimer -= deltaTime;
                // After a send the timer restarts at 1/60 s. At 30 local frames per second each
                // Tick sees the timer already expired, so state goes out at 30 Hz rather than 60.
                if (peerAlive && stateTimer <= 0f) { stateTimer = StateInterval; this.SendState(); }
                this.TickLevelInfo(deltaTime);
                // Zeroing heartbeatTimer makes the next Tick send a heartbeat at once, so a peer
                // that comes back is picked up quickly.
                if (peerAlive && Time.unscaledTime - lastReceiveTime > PeerTimeout) {
                    peerAlive = false; statusText = StringTable.StringAt57(); heartbeatTimer = 0f;
                }
            } else {
                this.ReceiveSteamPackets();
                // Steam mode stays idle until a peer id exists, either chosen by JoinPeer or
                // adopted by the host from the first request or packet.
                if (peerId != 0UL) {
                    heartbeatTimer -= deltaTime;
                    if (!peerAlive && heartbeatTimer <= 0f) this.SendHeartbeat();
                    stateTimer -= deltaTime;
                    if (peerAlive && stateTimer <= 0f) { stateTimer = StateInterval; this.SendState(); }
                    this.TickLevelInfo(deltaTime);
                    if (peerAlive && Time.unscaledTime - lastReceiveTime > PeerTimeout) {
                        peerAlive = false; statusText = StringTable.StringAt58(); heartbeatTimer = 0f;
                    }
                }
            }
            this.UpdateGhosts();
        }

        /// <summary>
        /// Sends this side's level record and planet looks as a reliable packet. Nothing is sent
        /// for 0.35 s after a scene change, so the new scene can settle first. Every 0.1 s a hash
        /// of the record and looks is computed. The packet goes out only if the hash changed or the
        /// two-second refresh ran out. For example, an unchanged level checked at 0.1, 0.2 and so
        /// on to 1.9 s sends nothing, and at 2.0 s it is sent again.
        /// </summary>
        private void TickLevelInfo(float deltaTime)
        {
            if (!peerAlive || Time.unscaledTime < levelSendBlockedUntil) return;
            // Both timers count down on every call, so the refresh deadline keeps running even
            // while the 0.1 s gate is closed.
            levelTimer -= deltaTime; levelRefreshTimer -= deltaTime;
            if (levelTimer > 0f) return;
            levelTimer = LevelInterval;
            Record level = this.GetLevelInfo();
            Look red, blue;
            var ok = TryGetVisuals(scrController.instance, out red, out blue);
            var hash = HashLevelInfo(level, ok, red, blue);
            if (hash == lastLevelHash && levelRefreshTimer > 0f) return;
            lastLevelHash = hash; levelRefreshTimer = LevelRefreshInterval;
            this.Send(this.BuildLevelInfo(level, ok, red, blue), P2PSend.Reliable);
        }

        private void OnGUI()
        {
            if (IsInGame() && !this.IsOverlayHidden) {
                // The text is chosen by transport, then by whether the peer is alive. In Steam
                // mode a silent peer also splits by host and joiner.
                var text = !this.IsSessionOpen
                    ? (!peerAlive ? (!isHost ? StringTable.StringAt64() : StringTable.StringAt63()) : StringTable.StringAt62())
                    : (!peerAlive ? StringTable.StringAt59() + this.RoleLabel.ToUpperInvariant() + StringTable.StringAt61() : StringTable.StringAt59() + this.RoleLabel.ToUpperInvariant() + StringTable.StringAt60());
                Rect box = new Rect(12, 28, 360, 32);
                GUI.Box(box, StringTable.StringAt1()); GUI.Label(new Rect(24, 34, 336, 22), text);
            }
            // Labels and the notice do not depend on IsInGame. UpdateGhosts sets their flags and
            // positions each Tick.
            if (showPlanetLabels) { this.DrawLabel(localLabelPosition, this.LocalLabel()); this.DrawLabel(remoteLabelPosition, this.RemoteLabel()); }
            if (showNotice) this.DrawNotice(noticePosition, noticeLines);
        }
        /// <summary>
        /// Projects a world point to the screen and draws a 120 by 24 pixel label centred on it.
        /// Points with z of 0 or less are behind the camera and are skipped. Screen y is flipped
        /// because GUI coordinates start at the top left. The style is built on first use here,
        /// since GUI.skin is only available inside OnGUI.
        /// </summary>
        private void DrawLabel(Vector3 worldPosition, string text)
        {
            var cam = Camera.main;
            if (cam == null) return;
            var screen = cam.WorldToScreenPoint(worldPosition);
            if (screen.z <= 0f) return;
            if (labelStyle == null) { labelStyle = new GUIStyle(GUI.skin.label); labelStyle.alignment = TextAnchor.MiddleCenter; labelStyle.fontStyle = FontStyle.Bold; labelStyle.fontSize = 14; labelStyle.normal.textColor = Color.white; }
            GUI.Label(new Rect(screen.x-60f, Screen.height-screen.y-12f, 120f, 24f), text, labelStyle);
        }
        /// <summary>
        /// Draws up to MaxNoticeLines lines, right-aligned, in a column that ends 18 pixels left of
        /// the projected point and is centred on it vertically. For one line h is 19, so the box is
        /// 158 by 27 pixels and starts 172 pixels left of the point.
        /// </summary>
        private void DrawNotice(Vector3 worldPosition, IList<string> lines)
        {
            var cam = Camera.main;
            if (cam == null || lines == null || lines.Count == 0) return;
            var screen = cam.WorldToScreenPoint(worldPosition);
            if (screen.z <= 0f) return;
            if (noticeStyle == null) { noticeStyle = new GUIStyle(GUI.skin.label); noticeStyle.alignment = TextAnchor.MiddleRight; noticeStyle.fontStyle = FontStyle.Bold; noticeStyle.fontSize = 13; noticeStyle.normal.textColor = Color.white; }
            var n = Mathf.Min(lines.Count, MaxNoticeLines); var h = n * 19f; var lx = screen.x-18f; var ly = Screen.height-screen.y-h*0.5f;
            GUI.Box(new Rect(lx-150f-4f, ly-4f, 158f, h+8f), StringTable.StringAt1());
            for (int i=0;i<n;i++) GUI.Label(new Rect(lx-150f, ly+i*19f, 150f, 19f), lines[i], noticeStyle);
        }

        /// <summary>
        /// Sends a final reset, closes the link, and removes the Steam event handlers only if
        /// HookSteam added them. ghosts is null-checked here, so Shutdown is allowed to run before
        /// Initialize.
        /// </summary>
        public void Shutdown() {
            this.SendResetRequest();
            this.ResetConnection();
            if (steamHooked) {
                SteamNetworking.OnP2PSessionRequest -= this.OnSessionRequest;
                SteamNetworking.OnP2PConnectionFailed -= this.OnConnectionFailed;
                steamHooked = false;
            }
            if (ghosts != null) ghosts.Release();
        }

        internal bool IsSteamReady()
        {
            // Any exception from the Steam client counts as not ready.
            try { return SteamClient.IsValid && SteamClient.IsLoggedOn; } catch { return false; }
        }

        /// <summary>
        /// Subscribes to Steam session events once, as soon as Steam is ready, and allows relayed
        /// packets. Tick retries this every frame until it succeeds. The status text is overwritten
        /// only at the moment the hook happens.
        /// </summary>
        private void HookSteam()
        {
            if (steamHooked || !this.IsSteamReady()) return;
            SteamNetworking.OnP2PSessionRequest += this.OnSessionRequest;
            SteamNetworking.OnP2PConnectionFailed += this.OnConnectionFailed;
            SteamNetworking.AllowP2PPacketRelay(true);
            steamHooked = true;
            statusText = StringTable.StringAt65();
            logger.Log(StringTable.StringAt66() + this.LocalSteamId + StringTable.StringAt23());
        }

        /// <summary>
        /// Ignored while a loopback session is open. A joiner accepts only the id it chose in
        /// JoinPeer. A host accepts the first requester when it has no peer, or a repeat request
        /// from its current peer. On acceptance a heartbeat goes out at once.
        /// </summary>
        private void OnSessionRequest(SteamId remote) {
            if (this.IsSessionOpen) { logger.Warning(StringTable.StringAt67()); return; }
            var id = (ulong)remote;
            if (!isHost && peerId != id) { logger.Warning(StringTable.StringAt68() + id + StringTable.StringAt23()); return; }
            if (isHost && peerId != 0UL && peerId != id) { logger.Warning(StringTable.StringAt69() + id + StringTable.StringAt23()); return; }
            if (SteamNetworking.AcceptP2PSessionWithUser(remote)) {
                peerId = id;
                statusText = StringTable.StringAt70();
                this.SendHeartbeat();
            }
        }
        private void OnConnectionFailed(SteamId remote, P2PSessionError error) {
            // Failures are ignored during a loopback session and for any user other than the
            // current peer.
            if (this.IsSessionOpen) return;
            if ((ulong)remote != peerId) return;
            peerAlive = false; statusText = StringTable.StringAt71() + error; logger.Error(statusText);
        }

        /// <summary>
        /// Drains every packet queued on the channel. Each buffer is sized from the reported packet
        /// size, and only the length actually read is handed on. A host with no peer adopts the
        /// sender of the first packet and accepts its session. Packets from any other user are then
        /// skipped.
        /// </summary>
        private void ReceiveSteamPackets() {
            if (!steamHooked) return;
            uint size = 0;
            while (SteamNetworking.IsP2PPacketAvailable(ref size, SteamChannel)) {
                var buffer = new byte[size]; uint length=0; SteamId sender = default(SteamId);
                if (!SteamNetworking.ReadP2PPacket(buffer, ref length, ref sender, SteamChannel)) break;
                var senderId = (ulong)sender;
                if (isHost && peerId == 0UL) { SteamNetworking.AcceptP2PSessionWithUser(sender); peerId = senderId; }
                if (senderId != peerId) continue;
                this.HandlePacket(buffer, (int)length, senderId);
            }
        }

        /// <summary>
        /// Reads every datagram waiting on the socket. Only loopback senders on the expected peer
        /// port are accepted. WouldBlock just means the queue is empty. Any other socket error
        /// marks the peer lost, so heartbeats resume on the next Tick.
        /// </summary>
        private void ReceiveLocalPackets() {
            if (udp == null || remoteEndPoint == null) return;
            try {
                while (udp.Available > 0) {
                    IPEndPoint from = new IPEndPoint(IPAddress.Loopback, 0);
                    var buffer = udp.Receive(ref from);
                    if (!IPAddress.IsLoopback(from.Address) || from.Port != remoteEndPoint.Port) continue;
                    this.HandlePacket(buffer, buffer.Length, role == Facing.Right ? 2UL : 1UL);
                }
            } catch (SocketException se) {
                if (se.SocketErrorCode != SocketError.WouldBlock) { peerAlive = false; statusText = StringTable.StringAt72() + se.Message; }
            }
        }

        /// <summary>
        /// Parses one packet, starting with a 10-byte header: 4 bytes of magic, 1 byte of version,
        /// 1 byte of kind and a 4-byte sequence. Any packet whose header passes refreshes
        /// lastReceiveTime, whatever its kind. A truncated body or an over-cap count throws, and
        /// the catch logs it and drops the packet. Each kind returns early, and only a fresh
        /// StateUpdate reaches the end.
        /// </summary>
        private void HandlePacket(byte[] data, int length, ulong sender) {
            try {
                using (var ms = new MemoryStream(data, 0, length, false))
                using (var br = new BinaryReader(ms)) {
                    if (br.ReadUInt32() != PacketMagic || br.ReadByte() != ProtocolVersion) return;
                    var type = (MessageKind)br.ReadByte(); var seq = br.ReadUInt32();
                    lastReceiveTime = Time.unscaledTime;
                    if (type == MessageKind.Heartbeat) {
                        // wasConnected tells the first heartbeat after silence apart from later
                        // ones, which only refresh the status.
                        bool wasConnected = peerAlive;
                        peerAlive = true;
                        statusText = this.IsSessionOpen ? StringTable.StringAt52() + this.RoleLabel + StringTable.StringAt73() : StringTable.StringAt74() + sender + StringTable.StringAt23();
                        // The first heartbeat after a disconnect is answered at once and both
                        // level timers are zeroed. This lets the peer learn about us and get our
                        // level info on the next tick, without waiting out the intervals. The
                        // sequence guards go back to 0 too, since a peer that restarted without a
                        // reset counts again from one.
                        if (!wasConnected) {
                            logger.Log(this.IsSessionOpen ? StringTable.StringAt52() + this.RoleLabel + StringTable.StringAt75() : StringTable.StringAt76() + sender + StringTable.StringAt73());
                            this.SendHeartbeat();
                            levelTimer = 0f;
                            levelRefreshTimer = 0f;
                            lastStateSequence = 0U; lastLevelSequence = 0U;
                        }
                        return;
                    }

                    // In a loopback session the socket is kept and only the remote state is
                    // cleared, so heartbeats resume and the peer can reconnect. In Steam mode the
                    // whole connection is closed.
                    if (type == MessageKind.ResetRequest) {
                        if (this.IsSessionOpen) {
                            peerAlive = false; previousFrame = latestFrame = default(Loadout); hasPreviousFrame = false; lastStateSequence = 0U; lastLevelSequence = 0U; lastLookSignature = 0;
                            lastRemoteLevelKey = StringTable.StringAt1(); hasRemoteLevel = false; remoteLevel = default(Record); hasRemoteLooks = false;
                            remoteRedLook = remoteBlueLook = default(Look); heartbeatTimer = 0f;
                            ghosts.Hide();
                            showPlanetLabels = false;
                            this.ClearNotice(); statusText = StringTable.StringAt77();
                        }
                        else {
                            this.ResetConnection(); statusText = StringTable.StringAt78();
                        }
                        return;
                    }

                    // A level packet older than or equal to the last accepted one is ignored. The
                    // identity string is only used to log when the remote level changes.
                    if (type == MessageKind.LevelInfo) {
                        if (IsStale(seq, lastLevelSequence)) return;
                        lastLevelSequence = seq;
                        remoteLevel = ReadRecord(br); hasRemoteLevel = true;
                        string identity = remoteLevel.Kind + StringTable.StringAt79() + (remoteLevel.Title ?? StringTable.StringAt1());
                        if (identity != lastRemoteLevelKey) {
                            lastRemoteLevelKey = identity;
                            logger.Log(StringTable.StringAt80() + remoteLevel.Kind + StringTable.StringAt81() + remoteLevel.Title + StringTable.StringAt23());
                        }
                        bool hasLooks = br.ReadBoolean();
                        if (hasLooks) {
                            remoteRedLook = ReadVisual(br);
                            remoteBlueLook = ReadVisual(br);
                            hasRemoteLooks = true;
                            // The buffered frames get the new looks at once, so interpolation does
                            // not show the old appearance until the next state arrives.
                            if (latestFrame.IsActive) { latestFrame.Primary.Appearance = remoteRedLook; latestFrame.Secondary.Appearance = remoteBlueLook; }
                            if (previousFrame.IsActive) { previousFrame.Primary.Appearance = remoteRedLook; previousFrame.Secondary.Appearance = remoteBlueLook; }
                            // The signature only decides whether to log sprite and particle
                            // counts. It does not decide whether the looks are used.
                            var sig = LookSignature(remoteRedLook, remoteBlueLook);
                            if (sig != lastLookSignature) {
                                lastLookSignature = sig;
                                logger.Log(StringTable.StringAt82() +
                                    CountOf<SpriteSnapshot>(remoteRedLook.Sprites) + StringTable.StringAt83() + CountOf<SpriteSnapshot>(remoteBlueLook.Sprites) +
                                    StringTable.StringAt84() +
                                    CountOf<Profile>(remoteRedLook.Particles) + StringTable.StringAt83() + CountOf<Profile>(remoteBlueLook.Particles) + StringTable.StringAt23());
                            }
                        } else {
                            // Without looks, UpdateGhosts keeps the ghosts hidden.
                            hasRemoteLooks = false; lastLookSignature = 0;
                        }
                        return;
                    }

                    // Unknown kinds and stale state frames end here. Everything below handles a
                    // fresh StateUpdate.
                    if (type != MessageKind.StateUpdate || IsStale(seq, lastStateSequence)) return;
                    var st = new Loadout(); st.IsActive = true;
                    st.IsReady = br.ReadBoolean(); st.Primary = ReadState(br); st.Secondary = ReadState(br);
                    // State packets carry only poses. Appearance comes from the last LevelInfo.
                    if (hasRemoteLooks) { st.Primary.Appearance = remoteRedLook; st.Secondary.Appearance = remoteBlueLook; }
                    var now = Time.unscaledTime;
                    // The estimate of the gap between frames is smoothed toward each new gap. Gaps
                    // of 5 ms or less, and 0.5 s or more, are ignored. For example, a 0.02 s gap
                    // is clamped to itself and moves frameInterval from 0.01667 to 0.01667 + 0.35
                    // × 0.00333 ≈ 0.01783. On the first frame previous and latest are the same, so
                    // nothing moves.
                    if (latestFrame.IsActive) {
                        previousFrame = latestFrame; hasPreviousFrame = true;
                        var gap = now-latestFrameTime;
                        if (gap > 0.005f && gap < 0.5f) frameInterval = Mathf.Lerp(frameInterval, Mathf.Clamp(gap, 0.010833333f, 1f/24f), 0.35f);
                    } else { previousFrame = st; hasPreviousFrame = true; frameInterval = StateInterval; }
                    lastStateSequence = seq; latestFrame = st; latestFrameTime = now;
                    // The rotation direction of the remote primary planet is logged once, then
                    // again each time it flips.
                    if (!rotationLogged || lastRemoteClockwise != st.Primary.IsClockwise) { rotationLogged = true; lastRemoteClockwise = st.Primary.IsClockwise; logger.Log(StringTable.StringAt85() + (lastRemoteClockwise ? StringTable.StringAt86() : StringTable.StringAt87()) + StringTable.StringAt23()); }
                    peerAlive = true;
                    statusText = this.IsSessionOpen ? StringTable.StringAt52() + this.RoleLabel + StringTable.StringAt73() : StringTable.StringAt74() + sender + StringTable.StringAt23();
                    if (!firstStateLogged) { firstStateLogged = true; logger.Log((this.IsSessionOpen ? StringTable.StringAt88() : StringTable.StringAt89()) + StringTable.StringAt90() + st.IsReady + StringTable.StringAt23()); }
                    this.TrackFrameRate(now);
                    this.CheckScreenshot();
                }
            } catch (Exception ex) { logger.Warning(StringTable.StringAt91() + ex.Message); }
        }
        /// <summary>
        /// A last value of 0 means nothing has been accepted yet, so any sequence passes. Otherwise
        /// the signed difference handles wraparound. For example, sequence 5 after last 0xFFFFFFFE
        /// gives (int)7, which is fresh, while equal or older values give 0 or less and are stale.
        /// </summary>
        private static bool IsStale(uint sequence, uint last) { return last != 0U && (int)(sequence-last)<=0; }

        private static int CountOf<T>(T[] items) { return items == null ? 0 : items.Length; }
        /// <summary>
        /// Runs each Tick. currentSceneName starts empty, so the first call always counts as a
        /// scene change. On a change it sets isCustomLevel for the StringAt92 scene: true when the
        /// previous scene was the StringAt93 one, or when a custom id exists with no internal name.
        /// It zeroes the level timers, blocks level sends for 0.35 s, and drops remote looks,
        /// buffered frames and ghosts. Remote level identity is kept.
        /// </summary>
        private void TrackScene() {
            string n=SceneManager.GetActiveScene().name;
            if (n != currentSceneName) {
                var old = currentSceneName; currentSceneName = n;
                if (n == StringTable.StringAt92()) isCustomLevel = old == StringTable.StringAt93() || (!string.IsNullOrEmpty(GCS.customLevelId) && string.IsNullOrEmpty(GCS.internalLevelName));
                else if (n == StringTable.StringAt16()) isCustomLevel = false;
                levelTimer = levelRefreshTimer = 0f;
                levelSendBlockedUntil = Time.unscaledTime + 0.35f;
                hasRemoteLooks = false; remoteRedLook = remoteBlueLook = default(Look); latestFrame = previousFrame = default(Loadout); hasPreviousFrame = false;
                if (ghosts != null) ghosts.Release();
            }
            bool ok = IsGameReady();
            // The scene, readiness and floor count are logged only when this combination changes,
            // not every frame.
            int floors = ADOBase.lm == null || ADOBase.lm.listFloors == null ? 0 : ADOBase.lm.listFloors.Count;
            string sig = n + StringTable.StringAt79() + ok + StringTable.StringAt79() + floors;
            if (sig == lastSceneSignature) return;
            lastSceneSignature = sig;
            logger.Log(StringTable.StringAt94() + n + StringTable.StringAt95() + ok + StringTable.StringAt96() + floors + StringTable.StringAt23());
        }

        /// <summary>
        /// Only in a loopback session, and only after the six-second delay, once a ready remote
        /// frame exists. The first qualifying call records the remote primary planet's position.
        /// Once that planet has moved 0.25 units or more from it, a single screenshot is written to
        /// the temp folder under a role-specific file name.
        /// </summary>
        private void CheckScreenshot() {
            if (!this.IsSessionOpen || !latestFrame.IsReady || Time.unscaledTime<screenshotNotBefore) return;
            if (!screenshotArmed) { screenshotStartPosition = latestFrame.Primary.Position; screenshotArmed = true; logger.Log(StringTable.StringAt97()); return; }
            if (screenshotTaken || Vector3.Distance(screenshotStartPosition, latestFrame.Primary.Position) < 0.25f) return;
            var suffix = role == Facing.Right ? StringTable.StringAt24() : StringTable.StringAt25();
            var path = Path.Combine(Path.GetTempPath(), StringTable.StringAt26() + suffix + StringTable.StringAt98());
            ScreenCapture.CaptureScreenshot(path); screenshotTaken = true; logger.Log(StringTable.StringAt99() + path);
        }
        /// <summary>
        /// Counts received state frames over windows of PeerTimeout seconds, then starts a new
        /// window. For example, 300 frames in 5 s gives 60, inside the 55 to 65 band, so the rate
        /// is logged once per connection. fpsLogged is cleared only by ResetConnection.
        /// </summary>
        private void TrackFrameRate(float now) {
            if (fpsWindowStart <= 0f) { fpsWindowStart = now; frameCount = 0; }
            frameCount++;
            var t = now-fpsWindowStart; if (t<PeerTimeout) return;
            var fps = frameCount/Mathf.Max(0.01f,t);
            if (!fpsLogged && fps>=55f && fps<=65f) { fpsLogged=true; logger.Log(StringTable.StringAt100()+fps.ToString(StringTable.StringAt101())+StringTable.StringAt102()); }
            frameCount=0; fpsWindowStart=now;
        }
        /// <summary>
        /// The transport must be usable first: a bound socket in loopback mode, or a known peer and
        /// ready Steam otherwise. Resetting the timer here is what spaces the repeated heartbeats
        /// 0.15 s apart.
        /// </summary>
        private void SendHeartbeat() {
            if (this.IsSessionOpen) { if (udp == null || remoteEndPoint == null) return; }
            else if (peerId == 0UL || !this.IsSteamReady()) return;
            heartbeatTimer = HeartbeatInterval;
            this.Send(this.BuildHeader(MessageKind.Heartbeat), P2PSend.Reliable);
        }
        /// <summary>
        /// A reset request goes out only if the current transport can carry it. Callers send it
        /// before ResetConnection clears the peer and socket.
        /// </summary>
        private void SendResetRequest() { if ((this.IsSessionOpen && udp!=null&&remoteEndPoint!=null)||(!this.IsSessionOpen && peerId!=0UL&&this.IsSteamReady())) this.Send(this.BuildHeader(MessageKind.ResetRequest), P2PSend.Reliable); }

        /// <summary>
        /// Header only, used for heartbeats and reset requests. The sequence is pre-incremented
        /// from one counter shared by all kinds, so the first packet carries 1.
        /// </summary>
        private byte[] BuildHeader(MessageKind kind)
        {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms)) {
                bw.Write(PacketMagic); bw.Write(ProtocolVersion); bw.Write((byte)kind); bw.Write(++sendSequence); return ms.ToArray();
            }
        }

        /// <summary>
        /// State uses unreliable, no-delay sends, since a lost frame is replaced a frame later and
        /// late ones fail IsStale anyway.
        /// </summary>
        private void SendState() {
            var cs = scrController.instance;
            Unit p1 = default(Unit), p2 = default(Unit);
            var ok = IsGameReady() && TryGetPlanetStates(cs, out p1, out p2);
            // When the game is not ready, empty units are sent with ok false. The receiver's
            // IsReady is then false and ghosts stay hidden.
            if (!ok) { p1 = new Unit(); p2 = new Unit(); }
            this.Send(this.BuildState(ok, p1, p2), P2PSend.UnreliableNoDelay);
        }

        /// <summary>
        /// Layout: header, the ready flag, then the red unit and the blue unit. HandlePacket reads
        /// them back in exactly this order.
        /// </summary>
        private byte[] BuildState(bool ok, Unit p1, Unit p2) {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms)) { bw.Write(PacketMagic); bw.Write(ProtocolVersion); bw.Write((byte)MessageKind.StateUpdate); bw.Write(++sendSequence); bw.Write(ok); WriteState(bw, p1); WriteState(bw, p2); return ms.ToArray(); }
        }
        /// <summary>
        /// Layout: header, the level record, a looks flag, then red and blue looks only when the
        /// flag is true. HandlePacket must read these in the same order.
        /// </summary>
        private byte[] BuildLevelInfo(Record st, bool hasLooks, Look redLook, Look blueLook) {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms)) {
                bw.Write(PacketMagic); bw.Write(ProtocolVersion); bw.Write((byte)MessageKind.LevelInfo); bw.Write(++sendSequence);
                WriteRecord(bw, st); bw.Write(hasLooks);
                if (hasLooks) { WriteVisual(bw, redLook); WriteVisual(bw, blueLook); }
                return ms.ToArray();
            }
        }
        /// <summary>
        /// In loopback mode the send mode is ignored and UDP carries everything. Any exception
        /// marks the peer lost, so Tick falls back to sending heartbeats.
        /// </summary>
        private void Send(byte[] data, P2PSend mode)
        {
            try {
                if (this.IsSessionOpen) udp.Send(data, data.Length, remoteEndPoint);
                else SteamNetworking.SendP2PPacket(peerId, data, data.Length, SteamChannel, mode);
            } catch (Exception ex) { peerAlive=false; statusText = StringTable.StringAt103() + ex.Message; }
        }
        /// <summary>
        /// Decides each frame whether to draw ghosts, labels or a notice. Each failed check hides
        /// ghosts and labels. Ghosts need an active peer within the timeout, matching visible
        /// titles on both sides, a ready local game, a ready remote frame, and remote looks. When
        /// titles differ in the in-game scene and the remote kind is not Category.Beta, a notice
        /// with the remote label is placed at the remote anchor instead.
        /// </summary>
        private void UpdateGhosts() {
            if (MultiplayerSession.Instance != null && MultiplayerSession.Instance.InSession) {
                ghosts.Hide(); showPlanetLabels = false; this.ClearNotice(); return;
            }
            var cs = scrController.instance;
            if (cs == null || cs.planetRed == null || cs.planetBlue == null) { ghosts.Hide(); showPlanetLabels = false; this.ClearNotice(); return; }
            if (!peerAlive || !hasRemoteLevel || Time.unscaledTime - lastReceiveTime > PeerTimeout) { ghosts.Hide(); showPlanetLabels = false; this.ClearNotice(); return; }
            var mine = this.GetLevelInfo();
            bool same = mine.IsVisible && remoteLevel.IsVisible && !string.IsNullOrEmpty(mine.Title) && mine.Title == remoteLevel.Title;
            if (!same) {
                if (IsInGame() && remoteLevel.Kind != Category.Beta) { ghosts.Hide(); showPlanetLabels = false; this.ShowNotice(remoteLevel.Anchor, this.RemoteLabel()); }
                else { ghosts.Hide(); showPlanetLabels = false; this.ClearNotice(); }
                return;
            }
            if (!IsGameReady() || !latestFrame.IsActive || !latestFrame.IsReady || !hasRemoteLooks) { ghosts.Hide(); showPlanetLabels = false; this.ClearNotice(); return; }
            Loadout draw = latestFrame;
            if (hasPreviousFrame && previousFrame.IsActive && previousFrame.IsReady) {
                // alpha is the time since the latest frame divided by the expected gap, clamped to
                // between 0 and 1. For example, 0.008 s after a frame with frameInterval 0.0167
                // gives about 0.48. Ghosts therefore trail the newest frame by up to one interval.
                var alpha = Mathf.Clamp01((Time.unscaledTime-latestFrameTime)/Mathf.Max(0.01f,frameInterval));
                draw = LerpFrame(previousFrame, latestFrame, alpha);
            }
            ghosts.Show(cs.planetRed, cs.planetBlue, draw.Primary, draw.Secondary);
            this.PlaceLocalLabel(cs.planetRed, cs.planetBlue);
            remoteLabelPosition = (draw.Primary.Position+draw.Secondary.Position)*0.5f + Vector3.up*0.70f;
            // When the two label centres are closer than 0.9 units, each is pushed 0.8 units apart
            // sideways and 0.22 units up so they do not overlap.
            if (Vector3.Distance(localLabelPosition, remoteLabelPosition) < 0.9f) { localLabelPosition += Vector3.left*0.80f + Vector3.up*0.22f; remoteLabelPosition += Vector3.right*0.80f + Vector3.up*0.22f; }
            showPlanetLabels = true; this.ClearNotice();
        }
        private void ShowNotice(Vector3 position, string text) {
            noticePosition=position;
            // An empty text clears the notice, because showNotice follows the line count.
            noticeLines.Clear(); if(!string.IsNullOrEmpty(text)) noticeLines.Add(text);
            showNotice = noticeLines.Count>0;
        }
        private void ClearNotice() { showNotice=false; noticeLines.Clear(); }
        private void PlaceLocalLabel(scrPlanet red, scrPlanet blue) { var a=GetPlanetTransform(red); var b=GetPlanetTransform(blue); localLabelPosition=(a.position+b.position)*0.5f + Vector3.up*0.70f; }
        /// <summary>
        /// In loopback mode the label follows the role. In Steam mode the host takes the same label
        /// as Facing.Right. RemoteLabel always returns the other of the two labels.
        /// </summary>
        private string LocalLabel() {
            if (this.IsSessionOpen) return this.RoleLabel;
            return isHost ? StringTable.StringAt39() : StringTable.StringAt40();
        }
        private string RemoteLabel() { return this.LocalLabel() == StringTable.StringAt39() ? StringTable.StringAt40() : StringTable.StringAt39(); }

        /// <summary>
        /// Closes the Steam session, but only outside loopback mode and only with a known peer. The
        /// socket is closed, and every peer, frame, sequence, look and logging flag returns to its
        /// default. steamHooked, statusText, sendSequence, heartbeatTimer and stateTimer are left
        /// as they are. Callers set the status and timers they need afterwards.
        /// </summary>
        private void ResetConnection()
        {
            bool socket = this.IsSessionOpen;
            if (!socket && peerId != 0UL)
                try { if (SteamClient.IsValid) SteamNetworking.CloseP2PSessionWithUser(peerId); } catch {}
            if (udp != null) try { udp.Close(); } catch {}
            udp = null; remoteEndPoint = null; role = Facing.Up; peerId = 0UL;
            peerAlive = false; isHost = false; firstStateLogged = false; screenshotArmed = false; screenshotTaken = false; previousFrame = latestFrame = default(Loadout); hasPreviousFrame = false;
            latestFrameTime = 0f; frameInterval = StateInterval; lastStateSequence = 0U; lastLevelSequence = 0U; lastLookSignature = 0; lastRemoteLevelKey = StringTable.StringAt1(); hasRemoteLevel = false; remoteLevel = default(Record); hasRemoteLooks = false; remoteRedLook = remoteBlueLook = default(Look); levelTimer = levelRefreshTimer = 0f; lastLevelHash = 0;
            frameCount = 0; fpsWindowStart = 0f; fpsLogged = rotationLogged = lastRemoteClockwise = false;
            ghosts.Hide(); showPlanetLabels = false; this.ClearNotice();
        }

        /// <summary>
        /// Describes the local level for comparison with the peer. In the StringAt16 scene,
        /// levelAnchor is refreshed to the midpoint of the two planet renderers and a visible
        /// Category.Beta record is returned. Other scenes reuse the last anchor. For the StringAt92
        /// scene, or any game world with more than one floor, the title is built from the first
        /// non-empty name source. Custom levels are never visible, so they never get ghosts.
        /// </summary>
        internal Record GetLevelInfo() {
            string n = SceneManager.GetActiveScene().name;
            var cs = scrController.instance;
            if (n == StringTable.StringAt16()) {
                if (cs != null && cs.planetRed != null && cs.planetBlue != null) {
                    var a = cs.planetRed.planetRenderer != null ? cs.planetRed.planetRenderer.transform : cs.planetRed.transform;
                    var b = cs.planetBlue.planetRenderer != null ? cs.planetBlue.planetRenderer.transform : cs.planetBlue.transform;
                    levelAnchor = (a.position+b.position)*0.5f;
                }
                return new Record { Kind=Category.Beta, Title=StringTable.StringAt104(), Summary=StringTable.StringAt105(), Anchor=levelAnchor, IsVisible=true };
            }
            bool gameWorld = ADOBase.lm != null && ADOBase.lm.isgameworld && ADOBase.lm.listFloors != null && ADOBase.lm.listFloors.Count > 1;
            if (n == StringTable.StringAt92() || gameWorld) {
                bool custom = n == StringTable.StringAt92() && (isCustomLevel || !string.IsNullOrEmpty(GCS.customLevelId));
                // Sources are tried in order. The custom id is offered only for custom levels, and
                // the scene name is the last resort.
                var raw = FirstNonEmpty(custom?GCS.customLevelId:StringTable.StringAt1(), GCS.internalLevelName, cs != null ? cs.levelName : StringTable.StringAt1(), ADOBase.currentLevel, scnGame.instance != null ? scnGame.instance.levelPath : StringTable.StringAt1(), n);
                var name = NormalizeLevelName(raw);
                return new Record { Kind = custom ? Category.Zeta : Category.Gamma, Title = (custom ? StringTable.StringAt106() : StringTable.StringAt107()) + name, Summary = !string.IsNullOrEmpty(name) ? name : StringTable.StringAt108(), Anchor = levelAnchor, IsVisible = !custom && !string.IsNullOrEmpty(name) && name != StringTable.StringAt109() };
            }
            if (n == StringTable.StringAt110()) return new Record { Kind=Category.Delta, Title=StringTable.StringAt111(), Summary=StringTable.StringAt112(), Anchor=levelAnchor, IsVisible=false };
            if (n == StringTable.StringAt93()) return new Record { Kind=Category.Epsilon, Title=StringTable.StringAt113(), Summary=StringTable.StringAt114(), Anchor=levelAnchor, IsVisible=false };
            return new Record { Kind=Category.Eta, Title=StringTable.StringAt115()+n, Summary=n, Anchor=levelAnchor, IsVisible=false };
        }
        /// <summary>
        /// Returns the first non-null, non-empty value. If none exists it returns the same fallback
        /// string that GetLevelInfo treats as not visible.
        /// </summary>
        private static string FirstNonEmpty(params string[] values) {
            for (int i=0;i<values.Length;i++) if (!string.IsNullOrEmpty(values[i])) return values[i];
            return StringTable.StringAt109();
        }
        /// <summary>
        /// Reduces a path to a lowercase file name without its extension. For example,
        /// "Levels\World1\Track.Level" becomes "Levels/World1/Track.Level", then "Track.Level",
        /// then "track". A trailing slash keeps the whole string, and a dot at index 0 is not
        /// treated as an extension.
        /// </summary>
        private static string NormalizeLevelName(string raw) {
            var s = (raw ?? StringTable.StringAt1()).Trim(); if (s.Length==0) return StringTable.StringAt109();
            s=s.Replace('\\','/');
            var slash=s.LastIndexOf('/'); if (slash>=0 && slash+1<s.Length) s=s.Substring(slash+1);
            var dot=s.LastIndexOf('.'); if (dot>0) s=s.Substring(0,dot);
            return s.ToLowerInvariant();
        }
        /// <summary>
        /// BinaryWriter writes strings with a length prefix. The field order here must match
        /// ReadRecord.
        /// </summary>
        private static void WriteRecord(BinaryWriter writer, Record level) {
            writer.Write((byte)level.Kind); writer.Write(level.Title??StringTable.StringAt1()); writer.Write(level.Summary??StringTable.StringAt1()); writer.Write(level.Anchor.x); writer.Write(level.Anchor.y); writer.Write(level.Anchor.z); writer.Write(level.IsVisible);
        }
        private static Record ReadRecord(BinaryReader reader) {
            return new Record { Kind=(Category)reader.ReadByte(), Title=reader.ReadString(), Summary=reader.ReadString(), Anchor=new Vector3(reader.ReadSingle(),reader.ReadSingle(),reader.ReadSingle()), IsVisible=reader.ReadBoolean() };
        }
        /// <summary>
        /// Used only to detect changes in TickLevelInfo, so a collision just delays a send until
        /// the two-second refresh. Both hashes come from the same process, so string hash codes
        /// stay consistent between calls.
        /// </summary>
        private static int HashLevelInfo(Record level, bool ok, Look p1, Look p2) {
            int h=17; h=h*31+(level.Title??StringTable.StringAt1()).GetHashCode(); h=h*31+(int)level.Kind; h=h*31+(ok?1:0);
            if (ok) { h=AddLookHash(h,p1); h=AddLookHash(h,p2); } return h;
        }
        /// <summary>
        /// Covers fewer fields than AddLookHash and only decides whether HandlePacket logs new look
        /// counts.
        /// </summary>
        private static int LookSignature(Look red, Look blue) { int h=17; h=AddLookSignature(h,red); return AddLookSignature(h,blue); }
        private static int AddLookSignature(int h, Look look) {
            h=h*31+(look.SpriteKey??StringTable.StringAt1()).GetHashCode(); var obj=look.Sprites??new SpriteSnapshot[0];
            for(int i=0;i<obj.Length;i++){ h=h*31+(obj[i].ElementKey??StringTable.StringAt1()).GetHashCode(); h=h*31+(obj[i].SpriteName??StringTable.StringAt1()).GetHashCode(); h=h*31+(obj[i].MaterialName??StringTable.StringAt1()).GetHashCode(); }
            var e=look.Particles??new Profile[0]; for(int i=0;i<e.Length;i++){ h=h*31+(e[i].Name??StringTable.StringAt1()).GetHashCode(); h=h*31+(e[i].MaterialName??StringTable.StringAt1()).GetHashCode(); }
            return h;
        }
        private static int AddLookHash(int h, Look look) {
            h=h*31+look.PlanetColor.GetHashCode(); h=h*31+look.TailColor.GetHashCode(); h=h*31+(look.SpriteKey??StringTable.StringAt1()).GetHashCode(); h=h*31+look.Accent.GetHashCode();
            h=h*31+(look.IsHighlighted?1:0); h=h*31+(look.IsDefault?1:0); h=h*31+look.Variant; h=h*31+look.Index;
            var o=look.Sprites??new SpriteSnapshot[0];
            for(int i=0;i<o.Length;i++){ h=h*31+(o[i].ElementKey??StringTable.StringAt1()).GetHashCode(); h=h*31+(o[i].SpriteName??StringTable.StringAt1()).GetHashCode(); h=h*31+(o[i].TextureName??StringTable.StringAt1()).GetHashCode(); h=h*31+(o[i].MaterialName??StringTable.StringAt1()).GetHashCode(); h=h*31+o[i].Tint.GetHashCode(); }
            var l=look.Lines??new Item[0]; for(int i=0;i<l.Length;i++){ h=h*31+(l[i].Name??StringTable.StringAt1()).GetHashCode(); }
            var e=look.Particles??new Profile[0];
            for(int i=0;i<e.Length;i++){ h=h*31+(e[i].Name??StringTable.StringAt1()).GetHashCode(); h=h*31+(e[i].MaterialName??StringTable.StringAt1()).GetHashCode(); h=h*31+e[i].MinColor.GetHashCode(); h=h*31+e[i].MaxColor.GetHashCode(); h=h*31+e[i].MinRate.GetHashCode(); h=h*31+e[i].MaxRate.GetHashCode(); }
            return h;
        }

        // ---- scene/sample --------------------------------------------------
        internal static bool IsInGame() {
            // True only in the StringAt16 scene with a level-select base, a controller and both
            // planets present. OnGUI and UpdateGhosts use it to decide on the overlay and the
            // notice.
            return SceneManager.GetActiveScene().name == StringTable.StringAt16() && LevelSelectBase.instance != null && scrController.instance != null && scrController.instance.planetRed != null && scrController.instance.planetBlue != null;
        }
        /// <summary>
        /// Any scene needs a controller and both planets. Beyond that, the in-game scene is always
        /// ready, the StringAt92 scene needs a scnGame instance, and elsewhere a game world needs
        /// more than one floor.
        /// </summary>
        internal static bool IsGameReady() {
            var cs = scrController.instance;
            if (cs == null || cs.planetRed == null || cs.planetBlue == null) return false;
            if (IsInGame()) return true;
            var n = SceneManager.GetActiveScene().name;
            if (n == StringTable.StringAt92()) return scnGame.instance != null;
            return ADOBase.lm != null && ADOBase.lm.isgameworld && ADOBase.lm.listFloors != null && ADOBase.lm.listFloors.Count>1;
        }
        internal static bool TryGetPlanetStates(scrController controller, out Unit red, out Unit blue) {
            red = default(Unit); blue = default(Unit);
            if (controller == null || controller.planetRed == null || controller.planetBlue == null) return false;
            // With no planetary system, rotation counts as clockwise.
            bool cw = controller.planetarySystem == null || controller.planetarySystem.isCW;
            red = CapturePlanet(controller.planetRed, cw, true);
            blue = CapturePlanet(controller.planetBlue, cw, false);
            return true;
        }
        /// <summary>
        /// Poses are measured relative to the planet's own transform (the pivot), while sprites and
        /// particles are searched under the renderer, which falls back to the planet transform when
        /// there is none.
        /// </summary>
        private static Unit CapturePlanet(scrPlanet p, bool cw, bool primary) {
            var renderer = p.planetRenderer != null ? p.planetRenderer.transform : p.transform;
            var pivot = GetPlanetTransform(p);
            // Rotation is the pivot's z rotation in degrees and Scale its world scale.
            return new Unit { Position=pivot.position, Rotation=pivot.eulerAngles.z, Scale=pivot.lossyScale, IsClockwise=cw,
                SpritePoses=CaptureSpriteAbilities(renderer, pivot), ParticlePoses=CaptureParticleAbilities(renderer, pivot, primary) };
        }
        internal static Transform GetPlanetTransform(scrPlanet planet) { return planet==null?null:planet.transform; }
        /// <summary>
        /// Collects up to MaxAbilities enabled, active sprites with a sprite assigned. The Id is a
        /// hash of the component path, which lets LerpAbilities on the receiver pair the same
        /// sprite across frames. When the material has no property named by StringAt116, white is
        /// used.
        /// </summary>
        private static Ability[] CaptureSpriteAbilities(Transform renderer, Transform pivot) {
            var all=renderer.GetComponentsInChildren<SpriteRenderer>(true); var list=new List<Ability>(Mathf.Min(all.Length,MaxAbilities));
            var ps=pivot.lossyScale;
            for(int i=0;i<all.Length && list.Count<MaxAbilities;i++){
                var s=all[i]; if (s==null || s.sprite==null || !s.enabled || !s.gameObject.activeInHierarchy) continue;
                var item=CaptureAbility(pivot,ps,s.transform); item.Id=TransformPaths.Fnv1aHash(TransformPaths.GetComponentPath(renderer,s));
                item.Tint=s.color; var mat=s.sharedMaterial; item.MaterialColor=mat!=null&&mat.HasProperty(StringTable.StringAt116())?mat.color:Color.white; list.Add(item);
            }
            return list.ToArray();
        }
        /// <summary>
        /// Effects that IsRetainedEffect keeps are captured even when inactive in the hierarchy or
        /// not playing. They still need an enabled renderer and an active object of their own.
        /// </summary>
        private static Ability[] CaptureParticleAbilities(Transform root, Transform pivot, bool primary) {
            var all=root.GetComponentsInChildren<ParticleSystem>(true); var list=new List<Ability>(Mathf.Min(all.Length,MaxAbilities));
            var ps=pivot.lossyScale;
            for(int i=0;i<all.Length && list.Count<MaxAbilities;i++){
                var e=all[i];
                var r=e!=null?e.GetComponent<ParticleSystemRenderer>():null;
                var path=e!=null?TransformPaths.GetComponentPath(root,e):StringTable.StringAt1();
                bool retained=IsRetainedEffect(path,primary);
                if (e==null || r==null || !r.enabled || !e.gameObject.activeSelf || (!e.gameObject.activeInHierarchy && !retained) || (!e.isPlaying && !e.isEmitting && !retained)) continue;
                var item=CaptureAbility(pivot,ps,e.transform);
                item.Id=TransformPaths.Fnv1aHash(path);
                item.Tint=Color.white;
                var material=r.sharedMaterial;
                item.MaterialColor=material!=null&&material.HasProperty(StringTable.StringAt116())?material.color:Color.white;
                list.Add(item);
            }
            return list.ToArray();
        }
        /// <summary>
        /// Gives the local position through InverseTransformPoint, the signed shortest z-angle
        /// difference, and the scale as a ratio of the pivot's scale. For example, a child at world
        /// scale 2 under a pivot at scale 4 stores 0.5.
        /// </summary>
        private static Ability CaptureAbility(Transform root, Vector3 ps, Transform t) {
            var vs = t.lossyScale;
            return new Ability
            {
                Origin = root.InverseTransformPoint(t.position),
                Rotation = Mathf.DeltaAngle(root.eulerAngles.z, t.eulerAngles.z),
                Scale = new Vector3(SafeDivide(vs.x, ps.x), SafeDivide(vs.y, ps.y), SafeDivide(vs.z, ps.z))
            };
        }

        /// <summary>
        /// Fails unless the controller, both planets and both planet renderers exist. TickLevelInfo
        /// then sends level info without looks.
        /// </summary>
        internal static bool TryGetVisuals(scrController controller, out Look red, out Look blue) { red=default(Look); blue=default(Look); if (controller==null || controller.planetRed==null || controller.planetBlue==null || controller.planetRed.planetRenderer==null || controller.planetBlue.planetRenderer==null) return false; red=CaptureLook(controller.planetRed.planetRenderer,true); blue=CaptureLook(controller.planetBlue.planetRenderer,false); return true; }
        private static Look CaptureLook(PlanetRenderer renderer, bool primary) {
            // Defaults come from PlayerPrefs keys suffixed for the red or blue side. Variant is
            // clamped to 0 to 3 and Index to 0 to 2, the same ranges WriteVisual clamps before
            // writing each as a byte.
            var result=new Look { PlanetColor=Color.white, TailColor=Color.white, Accent=Color.white, IsHighlighted=PlayerPrefs.GetInt(StringTable.StringAt117()+(primary?StringTable.StringAt118():StringTable.StringAt119()),0)==1, IsDefault=PlayerPrefs.GetInt(StringTable.StringAt120()+(primary?StringTable.StringAt118():StringTable.StringAt119()),0)==1, Variant=Mathf.Clamp(PlayerPrefs.GetInt(StringTable.StringAt121()+(primary?StringTable.StringAt118():StringTable.StringAt119()),0),0,3), Index=Mathf.Clamp(PlayerPrefs.GetInt(StringTable.StringAt122()+(primary?StringTable.StringAt118():StringTable.StringAt119()),0),0,2), Sprites=new SpriteSnapshot[0], Lines=new Item[0], Particles=new Profile[0], SpriteKey=StringTable.StringAt1() };
            if (renderer==null) return result;
            var sr=renderer.sprite!=null?renderer.sprite.meshRenderer:null;
            try { result.PlanetColor=Opaque(renderer.GetPlanetColor()); } catch { result.PlanetColor=sr!=null?Opaque(sr.color):Color.white; }
            result.SpriteKey=sr!=null?TransformPaths.GetComponentPath(renderer.transform,sr):StringTable.StringAt1();
            // Fallback chain for the tail colour: the tail colour, then the planet colour, then
            // the mesh renderer colour, or white if all of these fail.
            try { result.TailColor=Opaque(renderer.GetTailColor()); } catch { try { result.TailColor=Opaque(renderer.GetPlanetColor()); } catch { if (sr!=null) result.TailColor=Opaque(sr.color); } }
            string raw=PlayerPrefs.GetString(StringTable.StringAt123()+(primary?StringTable.StringAt118():StringTable.StringAt119()),StringTable.StringAt1()); Color stored;
            // A stored HTML colour that fails to parse falls back to the tail colour, and a
            // highlighted look then replaces the tail with the accent.
            if (!string.IsNullOrEmpty(raw) && ColorUtility.TryParseHtmlString(raw,out stored)) result.Accent=Opaque(stored); else result.Accent=result.TailColor;
            if (result.IsHighlighted) result.TailColor=result.Accent;
            result.Sprites=CaptureSprites(renderer.transform);
            result.Lines=CaptureLines(renderer.transform);
            result.Particles=CaptureParticles(renderer.transform,primary);
            return result;
        }
        /// <summary>
        /// Captures up to MaxSprites sprite snapshots, with positions relative to the renderer root
        /// rather than the pivot used for poses. Runtime clones are skipped, so only stable parts
        /// of the hierarchy are sent. Each ElementKey is the component path, and LerpLook uses it
        /// to pair sprites by index.
        /// </summary>
        private static SpriteSnapshot[] CaptureSprites(Transform root) {
            if (root == null) return new SpriteSnapshot[0];
            var all=root.GetComponentsInChildren<SpriteRenderer>(true); var list=new List<SpriteSnapshot>(Mathf.Min(all.Length,MaxSprites));
            var ps=root.lossyScale;
            for(int i=0;i<all.Length && list.Count<MaxSprites;i++){
                var s=all[i]; if (s==null || s.sprite==null || !s.enabled || !s.gameObject.activeInHierarchy) continue;
                var path=TransformPaths.GetComponentPath(root,s);
                if (IsRuntimeClone(path,s.gameObject.name)) continue;
                var vs=s.transform.lossyScale; var material=s.sharedMaterial;
                list.Add(new SpriteSnapshot
                {
                    ElementKey = path,
                    SpriteName = s.sprite.name ?? StringTable.StringAt1(),
                    TextureName = s.sprite.texture != null ? s.sprite.texture.name ?? StringTable.StringAt1() : StringTable.StringAt1(),
                    TextureRect = s.sprite.rect,
                    Pivot = s.sprite.pivot,
                    MaterialName = material != null ? material.name ?? StringTable.StringAt1() : StringTable.StringAt1(),
                    Tint = material != null && material.HasProperty(StringTable.StringAt116()) ? material.color : Color.white,
                    Position = root.InverseTransformPoint(s.transform.position),
                    Rotation = Mathf.DeltaAngle(root.eulerAngles.z, s.transform.eulerAngles.z),
                    Scale = new Vector3(SafeDivide(vs.x, ps.x), SafeDivide(vs.y, ps.y), SafeDivide(vs.z, ps.z)),
                    Color = s.color, FlipX = s.flipX, FlipY = s.flipY, SortingLayerId = s.sortingLayerID, SortingOrder = s.sortingOrder
                });
            }
            return list.ToArray();
        }
        /// <summary>
        /// Same filtering as CaptureSprites, capped at MaxLines, and storing line colours and
        /// widths instead of sprite data.
        /// </summary>
        private static Item[] CaptureLines(Transform root) {
            if (root == null) return new Item[0];
            var all=root.GetComponentsInChildren<LineRenderer>(true); var list=new List<Item>(Mathf.Min(all.Length,MaxLines));
            var ps=root.lossyScale;
            for(int i=0;i<all.Length && list.Count<MaxLines;i++){
                var line=all[i]; if(line==null || !line.enabled || !line.gameObject.activeInHierarchy) continue;
                var path=TransformPaths.GetComponentPath(root,line);
                if (IsRuntimeClone(path,line.gameObject.name)) continue;
                var vs=line.transform.lossyScale;
                list.Add(new Item
                {
                    Name=path,
                    Offset=root.InverseTransformPoint(line.transform.position),
                    Rotation=Mathf.DeltaAngle(root.eulerAngles.z,line.transform.eulerAngles.z),
                    Scale=new Vector3(SafeDivide(vs.x,ps.x),SafeDivide(vs.y,ps.y),SafeDivide(vs.z,ps.z)),
                    StartColor=line.startColor,EndColor=line.endColor,StartWidth=line.startWidth,EndWidth=line.endWidth,
                    SortingLayerId=line.sortingLayerID,SortingOrder=line.sortingOrder
                });
            }
            return list.ToArray();
        }
        /// <summary>
        /// A match is either the object name equal to StringAt124 ignoring case, or a path
        /// containing StringAt125. Only sprite and line capture call this, so particles are not
        /// filtered by it.
        /// </summary>
        private static bool IsRuntimeClone(string path, string objectName) {
            string t=objectName??StringTable.StringAt1();
            if (string.Equals(t,StringTable.StringAt124(),StringComparison.OrdinalIgnoreCase)) return true;
            string n=path??StringTable.StringAt1();
            return n.IndexOf(StringTable.StringAt125(),StringComparison.OrdinalIgnoreCase)>=0;
        }
        /// <summary>
        /// Captures up to MaxAbilities particle profiles relative to the renderer root, with the
        /// same activity and retention rules as CaptureParticleAbilities. The shape radius is
        /// stored only when the shape module is enabled, and is 0 otherwise.
        /// </summary>
        private static Profile[] CaptureParticles(Transform root, bool primary) {
            if (root == null) return new Profile[0];
            var all=root.GetComponentsInChildren<ParticleSystem>(true); var list=new List<Profile>(Mathf.Min(all.Length,MaxAbilities));
            var ps=root.lossyScale;
            for(int i=0;i<all.Length && list.Count<MaxAbilities;i++){
                var p=all[i]; var r=p!=null?p.GetComponent<ParticleSystemRenderer>():null; string path=p!=null?TransformPaths.GetComponentPath(root,p):StringTable.StringAt1();
                bool retained=IsRetainedEffect(path,primary);
                if (p==null || r==null || !r.enabled || !p.gameObject.activeSelf || (!p.gameObject.activeInHierarchy && !retained) || (!p.isPlaying && !p.isEmitting && !retained)) continue;
                var m=p.main; var sc=m.startColor; var em=p.emission; var sh=p.shape;
                var life=m.startLifetime; var speed=m.startSpeed; var size=m.startSize;
                var rate=em.rateOverTime; var dist=em.rateOverDistance;
                var vs=p.transform.lossyScale;
                list.Add(new Profile
                {
                    Name = path,
                    ObjectName = p.gameObject.name ?? StringTable.StringAt1(),
                    MaterialName = r.sharedMaterial != null ? r.sharedMaterial.name ?? StringTable.StringAt1() : StringTable.StringAt1(),
                    Origin = root.InverseTransformPoint(p.transform.position),
                    Angle = Mathf.DeltaAngle(root.eulerAngles.z, p.transform.eulerAngles.z),
                    Scale = new Vector3(SafeDivide(vs.x, ps.x), SafeDivide(vs.y, ps.y), SafeDivide(vs.z, ps.z)),
                    MinColor = sc.colorMin, MaxColor = sc.colorMax, Loop = m.loop, MaxParticles = m.maxParticles, SimulationSpace = (int)m.simulationSpace,
                    MinLifetime = life.constantMin, MaxLifetime = life.constantMax, MinSpeed = speed.constantMin, MaxSpeed = speed.constantMax,
                    MinSize = size.constantMin, MaxSize = size.constantMax, EmissionEnabled = em.enabled,
                    MinRate = rate.constantMin, MaxRate = rate.constantMax, MinDistanceRate = dist.constantMin, MaxDistanceRate = dist.constantMax,
                    ShapeEnabled = sh.enabled, ShapeRadius = sh.enabled ? sh.radius : 0f, SortingLayerId = r.sortingLayerID, SortingOrder = r.sortingOrder
                });
            }
            return list.ToArray();
        }

        /// <summary>
        /// Keeps an effect whose path contains StringAt126 when the side's StringAt117 preference
        /// is 1, or one containing StringAt127 when the StringAt120 preference is 1. These are the
        /// same preference keys CaptureLook reads for IsHighlighted and IsDefault. The path match
        /// is ordinal and case-sensitive.
        /// </summary>
        private static bool IsRetainedEffect(string path, bool primary) {
            string side = primary ? StringTable.StringAt118() : StringTable.StringAt119();
            bool includeThread = PlayerPrefs.GetInt(StringTable.StringAt117()+side,0)==1 &&
                (path ?? StringTable.StringAt1()).IndexOf(StringTable.StringAt126(), StringComparison.Ordinal)>=0;
            bool includeNoteSmoke = PlayerPrefs.GetInt(StringTable.StringAt120()+side,0)==1 &&
                (path ?? StringTable.StringAt1()).IndexOf(StringTable.StringAt127(), StringComparison.Ordinal)>=0;
            return includeThread || includeNoteSmoke;
        }
        /// <summary>
        /// Divisors smaller than 0.0001 in magnitude return the numerator unchanged. For example, 2
        /// divided by 0 gives 2.
        /// </summary>
        private static float SafeDivide(float a, float b) { return !(Mathf.Abs(b)<0.0001f)?a/b:a; }
        private static Color Opaque(Color c) { c.a=1f; return c; }
        /// <summary>
        /// The flags come from the newer frame, and the pose and appearance are blended at t.
        /// </summary>
        internal static Loadout LerpFrame(Loadout a, Loadout b, float t) { var r=new Loadout(); r.IsActive=b.IsActive; r.IsReady=b.IsReady; r.Primary=LerpUnit(a.Primary,b.Primary,t); r.Secondary=LerpUnit(a.Secondary,b.Secondary,t); return r; }
        /// <summary>
        /// LerpAngle takes the short way round. For example, 350 to 10 degrees at t 0.5 gives 360,
        /// which is 0, rather than 180. The direction always follows the newer frame.
        /// </summary>
        private static Unit LerpUnit(Unit a, Unit b, float t) {
            return new Unit
            {
                Position = Vector3.Lerp(a.Position, b.Position, t),
                Rotation = Mathf.LerpAngle(a.Rotation, b.Rotation, t),
                Scale = Vector3.Lerp(a.Scale, b.Scale, t),
                IsClockwise = b.IsClockwise,
                Appearance = LerpLook(a.Appearance, b.Appearance, t),
                SpritePoses = LerpAbilities(a.SpritePoses, b.SpritePoses, t),
                ParticlePoses = LerpAbilities(a.ParticlePoses, b.ParticlePoses, t)
            };
        }
        private static Ability[] LerpAbilities(Ability[] from, Ability[] to, float t) {
            var after=to??new Ability[0]; var before=from??new Ability[0]; var result=new Ability[after.Length];
            for(int i=0;i<after.Length;i++){
                // Poses are paired by Id, the FNV-1a hash of their path. One with no earlier
                // match is lerped with itself, so it shows without motion.
                var e=after[i]; Ability old; if(!TryFindAbility(before,e.Id,out old)) old=e;
                result[i]=new Ability
                {
                    Id=e.Id,
                    Origin=Vector3.Lerp(old.Origin,e.Origin,t),
                    Rotation=Mathf.LerpAngle(old.Rotation,e.Rotation,t),
                    Scale=Vector3.Lerp(old.Scale,e.Scale,t),
                    Tint=Color.Lerp(old.Tint,e.Tint,t),
                    MaterialColor=Color.Lerp(old.MaterialColor,e.MaterialColor,t)
                };
            }
            return result;
        }
        /// <summary>
        /// Linear search that returns the first entry with a matching Id, or a default entry when
        /// none is found.
        /// </summary>
        private static bool TryFindAbility(Ability[] items, uint id, out Ability found) { if(items!=null){ for(int i=0;i<items.Length;i++) if(items[i].Id==id){found=items[i];return true;} } found=new Ability(); return false; }
        /// <summary>
        /// Colours blend, and sprites blend only against the entry at the same index whose
        /// MatchesSprite returns true. Other sprites, and all lines and particles, take the newer
        /// frame's values.
        /// </summary>
        private static Look LerpLook(Look a, Look b, float t) {
            var r=b; r.PlanetColor=Color.Lerp(a.PlanetColor,b.PlanetColor,t); r.TailColor=Color.Lerp(a.TailColor,b.TailColor,t); r.Accent=Color.Lerp(a.Accent,b.Accent,t);
            var o=b.Sprites??new SpriteSnapshot[0]; var old=a.Sprites??new SpriteSnapshot[0]; var op=new SpriteSnapshot[o.Length];
            for(int i=0;i<o.Length;i++){ var n=o[i]; var p=n; if(i<old.Length && old[i].MatchesSprite(n)) p=old[i]; n.Position=Vector3.Lerp(p.Position,n.Position,t); n.Rotation=Mathf.LerpAngle(p.Rotation,n.Rotation,t); n.Scale=Vector3.Lerp(p.Scale,n.Scale,t); n.Color=Color.Lerp(p.Color,n.Color,t); op[i]=n; }
            r.Sprites=op; r.Lines=b.Lines; r.Particles=b.Particles; return r;
        }
        /// <summary>
        /// Writes 29 bytes: seven floats (position, rotation, scale) and a clockwise flag, then the
        /// sprite and particle pose lists. ReadState reads in the same order.
        /// </summary>
        internal static void WriteState(BinaryWriter r, Unit p) {
            r.Write(p.Position.x);r.Write(p.Position.y);r.Write(p.Position.z);r.Write(p.Rotation);r.Write(p.Scale.x);r.Write(p.Scale.y);r.Write(p.Scale.z);r.Write(p.IsClockwise);
            WriteAbilities(r,p.SpritePoses,MaxAbilities); WriteAbilities(r,p.ParticlePoses,MaxAbilities);
        }
        internal static Unit ReadState(BinaryReader r) {
            var p=new Unit { Position=new Vector3(r.ReadSingle(),r.ReadSingle(),r.ReadSingle()), Rotation=r.ReadSingle(), Scale=new Vector3(r.ReadSingle(),r.ReadSingle(),r.ReadSingle()), IsClockwise=r.ReadBoolean() };
            p.SpritePoses=ReadAbilities(r, MaxAbilities); p.ParticlePoses=ReadAbilities(r, MaxAbilities); return p;
        }
        /// <summary>
        /// Writes a count byte, then at most max entries, and silently drops the rest. Each entry
        /// is 64 bytes: a 4-byte Id, 12 for the origin, 4 for rotation, 12 for scale and 16 for
        /// each of the two colours. A full state packet is 10 + 1 + 2 × (29 + 1 + 3072 + 1 + 3072)
        /// = 12361 bytes.
        /// </summary>
        private static void WriteAbilities(BinaryWriter r, Ability[] a, int max) {
            var n=Mathf.Min(a!=null?a.Length:0,max); r.Write((byte)n);
            for(int i=0;i<n;i++){ var e=a[i]; r.Write(e.Id); r.Write(e.Origin.x);r.Write(e.Origin.y);r.Write(e.Origin.z);r.Write(e.Rotation);r.Write(e.Scale.x);r.Write(e.Scale.y);r.Write(e.Scale.z);WriteColor(r,e.Tint);WriteColor(r,e.MaterialColor); }
        }
        private static Ability[] ReadAbilities(BinaryReader r, int max) {
            // A count above max throws, and HandlePacket catches the exception and drops the whole
            // packet.
            int n=r.ReadByte(); if(n>max) throw new InvalidDataException(StringTable.StringAt128()); var a=new Ability[n];
            for(int i=0;i<n;i++){ a[i]=new Ability { Id=r.ReadUInt32(), Origin=new Vector3(r.ReadSingle(),r.ReadSingle(),r.ReadSingle()), Rotation=r.ReadSingle(), Scale=new Vector3(r.ReadSingle(),r.ReadSingle(),r.ReadSingle()), Tint=ReadColor(r), MaterialColor=ReadColor(r) }; }
            return a;
        }
        internal static void WriteVisual(BinaryWriter r, Look look) {
            // Fixed part: two colours, the sprite key, the highlight flag, the accent, the default
            // flag, then Variant and Index as single bytes.
            WriteColor(r,look.PlanetColor); WriteColor(r,look.TailColor); r.Write(look.SpriteKey??StringTable.StringAt1()); r.Write(look.IsHighlighted); WriteColor(r,look.Accent); r.Write(look.IsDefault); r.Write((byte)Mathf.Clamp(look.Variant,0,3)); r.Write((byte)Mathf.Clamp(look.Index,0,2));
            // These caps are the ones that ReadVisual checks and the capture limits.
            var n=look.Sprites??new SpriteSnapshot[0]; var count=Mathf.Min(n.Length,MaxSprites); r.Write((byte)count);
            for(int i=0;i<count;i++){
                var s=n[i]; r.Write(s.ElementKey??StringTable.StringAt1()); r.Write(s.SpriteName??StringTable.StringAt1()); r.Write(s.TextureName??StringTable.StringAt1());
                r.Write(s.TextureRect.x);r.Write(s.TextureRect.y);r.Write(s.TextureRect.width);r.Write(s.TextureRect.height);r.Write(s.Pivot.x);r.Write(s.Pivot.y);
                r.Write(s.MaterialName??StringTable.StringAt1()); WriteColor(r,s.Tint); r.Write(s.Position.x);r.Write(s.Position.y);r.Write(s.Position.z);r.Write(s.Rotation);
                r.Write(s.Scale.x);r.Write(s.Scale.y);r.Write(s.Scale.z); WriteColor(r,s.Color);r.Write(s.FlipX);r.Write(s.FlipY);r.Write(s.SortingLayerId);r.Write(s.SortingOrder);
            }
            var l=look.Lines??new Item[0]; var lineCount=Mathf.Min(l.Length,MaxLines); r.Write((byte)lineCount);
            for(int j=0;j<lineCount;j++){
                var line=l[j]; r.Write(line.Name??StringTable.StringAt1());
                r.Write(line.Offset.x);r.Write(line.Offset.y);r.Write(line.Offset.z);r.Write(line.Rotation);
                r.Write(line.Scale.x);r.Write(line.Scale.y);r.Write(line.Scale.z);
                WriteColor(r,line.StartColor);WriteColor(r,line.EndColor);
                r.Write(line.StartWidth);r.Write(line.EndWidth);r.Write(line.SortingLayerId);r.Write(line.SortingOrder);
            }
            var e=look.Particles??new Profile[0]; var ec=Mathf.Min(e.Length,MaxAbilities); r.Write((byte)ec);
            for(int i=0;i<ec;i++){
                var p=e[i]; r.Write(p.Name??StringTable.StringAt1()); r.Write(p.ObjectName??StringTable.StringAt1()); r.Write(p.MaterialName??StringTable.StringAt1());
                r.Write(p.Origin.x);r.Write(p.Origin.y);r.Write(p.Origin.z);r.Write(p.Angle);
                r.Write(p.Scale.x);r.Write(p.Scale.y);r.Write(p.Scale.z);
                WriteColor(r,p.MinColor);WriteColor(r,p.MaxColor);r.Write(p.Loop);r.Write(p.MaxParticles);r.Write(p.SimulationSpace);
                r.Write(p.MinLifetime);r.Write(p.MaxLifetime);r.Write(p.MinSpeed);r.Write(p.MaxSpeed);r.Write(p.MinSize);r.Write(p.MaxSize);
                r.Write(p.EmissionEnabled);r.Write(p.MinRate);r.Write(p.MaxRate);r.Write(p.MinDistanceRate);r.Write(p.MaxDistanceRate);
                r.Write(p.ShapeEnabled);r.Write(p.ShapeRadius);r.Write(p.SortingLayerId);r.Write(p.SortingOrder);
            }
        }
        /// <summary>
        /// Must read fields in exactly WriteVisual's order. Each count over its cap throws, so a
        /// malformed packet is dropped instead of allocating large arrays.
        /// </summary>
        internal static Look ReadVisual(BinaryReader r) {
            var look=new Look { PlanetColor=ReadColor(r), TailColor=ReadColor(r), SpriteKey=r.ReadString(), IsHighlighted=r.ReadBoolean(), Accent=ReadColor(r), IsDefault=r.ReadBoolean(), Variant=r.ReadByte(), Index=r.ReadByte() };
            int n=r.ReadByte(); if(n>MaxSprites) throw new InvalidDataException(StringTable.StringAt129()); look.Sprites=new SpriteSnapshot[n];
            for(int i=0;i<n;i++) { look.Sprites[i]=new SpriteSnapshot { ElementKey=r.ReadString(), SpriteName=r.ReadString(), TextureName=r.ReadString(), TextureRect=new Rect(r.ReadSingle(),r.ReadSingle(),r.ReadSingle(),r.ReadSingle()), Pivot=new Vector2(r.ReadSingle(),r.ReadSingle()), MaterialName=r.ReadString(), Tint=ReadColor(r), Position=new Vector3(r.ReadSingle(),r.ReadSingle(),r.ReadSingle()), Rotation=r.ReadSingle(), Scale=new Vector3(r.ReadSingle(),r.ReadSingle(),r.ReadSingle()), Color=ReadColor(r), FlipX=r.ReadBoolean(), FlipY=r.ReadBoolean(), SortingLayerId=r.ReadInt32(), SortingOrder=r.ReadInt32() }; }
            int m=r.ReadByte(); if(m>MaxLines) throw new InvalidDataException(StringTable.StringAt130()); look.Lines=new Item[m];
            for(int i=0;i<m;i++) { look.Lines[i]=new Item { Name=r.ReadString(), Offset=new Vector3(r.ReadSingle(),r.ReadSingle(),r.ReadSingle()), Rotation=r.ReadSingle(), Scale=new Vector3(r.ReadSingle(),r.ReadSingle(),r.ReadSingle()), StartColor=ReadColor(r), EndColor=ReadColor(r), StartWidth=r.ReadSingle(), EndWidth=r.ReadSingle(), SortingLayerId=r.ReadInt32(), SortingOrder=r.ReadInt32() }; }
            int q=r.ReadByte(); if(q>MaxAbilities) throw new InvalidDataException(StringTable.StringAt131()); look.Particles=new Profile[q];
            for(int i=0;i<q;i++) { look.Particles[i]=new Profile { Name=r.ReadString(), ObjectName=r.ReadString(), MaterialName=r.ReadString(), Origin=new Vector3(r.ReadSingle(),r.ReadSingle(),r.ReadSingle()), Angle=r.ReadSingle(), Scale=new Vector3(r.ReadSingle(),r.ReadSingle(),r.ReadSingle()), MinColor=ReadColor(r), MaxColor=ReadColor(r), Loop=r.ReadBoolean(), MaxParticles=r.ReadInt32(), SimulationSpace=r.ReadInt32(), MinLifetime=r.ReadSingle(), MaxLifetime=r.ReadSingle(), MinSpeed=r.ReadSingle(), MaxSpeed=r.ReadSingle(), MinSize=r.ReadSingle(), MaxSize=r.ReadSingle(), EmissionEnabled=r.ReadBoolean(), MinRate=r.ReadSingle(), MaxRate=r.ReadSingle(), MinDistanceRate=r.ReadSingle(), MaxDistanceRate=r.ReadSingle(), ShapeEnabled=r.ReadBoolean(), ShapeRadius=r.ReadSingle(), SortingLayerId=r.ReadInt32(), SortingOrder=r.ReadInt32() }; }
            return look;
        }
        /// <summary>
        /// Four floats, 16 bytes, in r, g, b, a order, matching ReadColor.
        /// </summary>
        private static void WriteColor(BinaryWriter r, Color c) { r.Write(c.r);r.Write(c.g);r.Write(c.b);r.Write(c.a); }
        private static Color ReadColor(BinaryReader r) { return new Color(r.ReadSingle(),r.ReadSingle(),r.ReadSingle(),r.ReadSingle()); }

        // ---- fields ----
        private string statusText = StringTable.StringAt38();
        private UnityModManager.ModEntry.ModLogger logger;
        private bool steamHooked, isHost, peerAlive;
        private ulong peerId;
        /// <summary>
        /// One send counter serves every message kind. The receive side tracks state and level
        /// sequences separately, and 0 means accept the next one.
        /// </summary>
        private uint sendSequence, lastStateSequence, lastLevelSequence;
        /// <summary>
        /// The first three timers count down and fire at 0 or less. levelSendBlockedUntil is an
        /// absolute unscaled time.
        /// </summary>
        private float stateTimer, levelTimer, levelRefreshTimer, levelSendBlockedUntil;
        /// <summary>
        /// Starting far in the past means no timeout check can pass before a real packet arrives.
        /// </summary>
        private float lastReceiveTime = -100f, heartbeatTimer;
        /// <summary>
        /// The last two accepted state frames. UpdateGhosts blends from the previous one to the
        /// latest.
        /// </summary>
        private Loadout previousFrame, latestFrame;
        /// <summary>
        /// Time of the latest frame and the smoothed gap between frames, which together give the
        /// interpolation alpha.
        /// </summary>
        private float latestFrameTime, frameInterval = StateInterval;
        private bool hasPreviousFrame;
        private PlanetGhostPair ghosts;
        private bool localSessionActive;
        private bool firstStateLogged;
        private float screenshotNotBefore;
        private bool screenshotArmed;
        private Vector3 screenshotStartPosition;
        private bool screenshotTaken;
        private bool isCustomLevel;
        /// <summary>
        /// Midpoint of the planets from the last StringAt16 scene frame, reused as the anchor for
        /// every other scene's record.
        /// </summary>
        private Vector3 levelAnchor;
        private Record remoteLevel;
        /// <summary>
        /// Hashes of the last level info sent and the last remote looks logged, used only to detect
        /// changes.
        /// </summary>
        private bool hasRemoteLevel, hasRemoteLooks; private int lastLevelHash, lastLookSignature;
        private bool showPlanetLabels, showNotice; private Vector3 localLabelPosition, remoteLabelPosition, noticePosition;
        /// <summary>
        /// Last logged scene signature, the current scene name (empty until the first TrackScene),
        /// and the last logged remote level identity.
        /// </summary>
        private string lastSceneSignature = StringTable.StringAt1(), currentSceneName = StringTable.StringAt1(), lastRemoteLevelKey = StringTable.StringAt1();

        private UdpClient udp;
        private IPEndPoint remoteEndPoint;
        private Facing role;
        private Look remoteRedLook, remoteBlueLook;
        private GUIStyle labelStyle, noticeStyle;
        private readonly List<string> noticeLines = new List<string>(MaxNoticeLines);
        private int frameCount;
        private float fpsWindowStart;
        private bool fpsLogged, rotationLogged, lastRemoteClockwise;
        /// <summary>
        /// Sent as the kind byte in each header, so both peers must agree on these values.
        /// </summary>
        private enum MessageKind : byte { Heartbeat = 1, StateUpdate = 2, ResetRequest = 3, LevelInfo = 4 }
    }
}
