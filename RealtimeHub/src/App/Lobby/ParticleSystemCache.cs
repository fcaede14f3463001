/*
 * Finds loaded ParticleSystems by their GameObject name paired with their renderer's material
 * name. A lookup hits a static dictionary first. On a miss or a destroyed entry it rescans every
 * system in memory, at most once per 0.5 seconds of unscaled time. Objects whose names start with
 * a string-table prefix are skipped during scans, so they never enter the cache.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace App.Lobby
{
    internal static class ParticleSystemCache
    {
        private static readonly Dictionary<string, ParticleSystem> systems = new Dictionary<string, ParticleSystem>();

        /// <summary>
        /// Starts at -100 so the first lookup always passes the 0.5 second check.
        /// </summary>
        private static float lastRefresh = -100f;

        public static ParticleSystem GetParticleSystem(string name, string materialName)
        {
            string key = BuildKey(name, materialName);
            ParticleSystem system;
            if (systems.TryGetValue(key, out system) && system != null)
            {
                return system;
            }
            // Inside the window a miss returns null or the destroyed entry left by TryGetValue.
            if (Time.unscaledTime - lastRefresh > 0.5f)
            {
                Refresh();
                systems.TryGetValue(key, out system);
            }
            return system;
        }

        private static void Refresh()
        {
            lastRefresh = Time.unscaledTime;
            ParticleSystem[] all = Resources.FindObjectsOfTypeAll<ParticleSystem>();
            foreach (ParticleSystem system in all)
            {
                if (system == null || system.gameObject.name.StartsWith(Localization.StringTable.StringAt159(), StringComparison.Ordinal))
                {
                    continue;
                }
                ParticleSystemRenderer renderer = system.GetComponent<ParticleSystemRenderer>();
                string material;
                // A system with no renderer or no material is stored under the fallback material
                // name. That is the same key a lookup builds when given a null material name.
                if (renderer != null && renderer.sharedMaterial != null)
                {
                    material = renderer.sharedMaterial.name ?? Localization.StringTable.StringAt1();
                }
                else
                {
                    material = Localization.StringTable.StringAt1();
                }
                string key = BuildKey(system.gameObject.name, material);
                ParticleSystem cached;
                // A destroyed entry counts as missing, so a live system with the same key takes
                // its place.
                if (!systems.TryGetValue(key, out cached) || cached == null)
                {
                    systems[key] = system;
                }
            }
        }

        /// <summary>
        /// Joins the name and the material name with a separator. Null parts become the fallback
        /// value.
        /// </summary>
        private static string BuildKey(string name, string materialName)
        {
            return (name ?? Localization.StringTable.StringAt1()) + Localization.StringTable.StringAt158() + (materialName ?? Localization.StringTable.StringAt1());
        }
    }
}
