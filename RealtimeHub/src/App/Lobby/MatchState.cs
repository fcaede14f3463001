/*
 * Holds the fields of one match and forwards Tick and Restart to the PlanetGhostPair in
 * Simulation, which Tick hides and Restart releases.
 */
namespace App.Lobby
{
    internal sealed class MatchState
    {
        public void Tick ()
        {
            Simulation.Hide();
        }
        public void Restart ()
        {
            Simulation.Release();
        }
        public ulong LobbyId;
        public string Key;
        public float Timeout;
        public uint Version;
        public uint Flags;
        public Loadout StartTimer;
        public Loadout EndTimer;
        public bool IsActive;
        public float Speed;
        public int Count;
        public float Elapsed;
        public bool IsPaused;
        public int Round;
        public Record Stage;
        public bool IsReady;
        public Look Current;
        public Look Next;
        public bool IsRunning;
        public bool IsSynced;
        public bool IsAlive;
        public float Duration;
        public int Index;
        /// <summary>
        /// Equals 1/120; nothing in this class reads it.
        /// </summary>
        public float Step = 0.008333334f;
        /// <summary>
        /// Created along with the state, so Tick and Restart find an instance unless the field is
        /// reassigned to null.
        /// </summary>
        public PlanetGhostPair Simulation = new PlanetGhostPair();
    }
}
