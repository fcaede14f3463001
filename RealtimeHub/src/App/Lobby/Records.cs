/*
 * Plain data records with no behaviour: a tagged spawn position and a keyed item entry.
 */
namespace App.Lobby {
    using UnityEngine;
    using System.Collections.Generic;
    internal sealed class SpawnPoint {
        /// <summary>
        /// Readonly fixes the list instance only; its tags can still be added or removed.
        /// </summary>
        public readonly List<string> Tags = new List<string>();
        public Vector3 Position = Vector3.zero;
    }
    internal sealed class ItemRecord {
        public ulong Key;
        public string Label;
        public int Level;
        public string Description;
    }
}
