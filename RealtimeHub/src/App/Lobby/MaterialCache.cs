/*
 * Finds loaded materials by name through a static dictionary that fills lazily from every Material
 * in memory, found with Resources.FindObjectsOfTypeAll. A miss or a destroyed entry triggers a
 * rescan, but at most once every 0.5 seconds of unscaled time, so many misses in one frame cost
 * one scan. Names are normalized the same way when stored and when looked up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace App.Lobby
{
    internal static class MaterialCache
    {
        private static readonly Dictionary<string, Material> materials = new Dictionary<string, Material>();

        /// <summary>
        /// Starts at -100 so the very first lookup passes the 0.5 second check, even at time zero.
        /// </summary>
        private static float lastRefresh = -100f;

        public static Material GetMaterial(string name)
        {
            string key = NormalizeName(name);
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            Material material;
            if (materials.TryGetValue(key, out material) && material != null)
            {
                return material;
            }
            // Inside the 0.5 second window a miss returns what TryGetValue left: null, or the
            // destroyed entry.
            if (Time.unscaledTime - lastRefresh > 0.5f)
            {
                Refresh();
                materials.TryGetValue(key, out material);
            }
            return material;
        }

        private static void Refresh()
        {
            lastRefresh = Time.unscaledTime;
            Material[] all = Resources.FindObjectsOfTypeAll<Material>();
            foreach (Material material in all)
            {
                if (material == null)
                {
                    continue;
                }
                string key = NormalizeName(material.name);
                Material cached;
                // A destroyed entry counts as missing, so a material loaded later under the same
                // name takes its place.
                if (!string.IsNullOrEmpty(key) && (!materials.TryGetValue(key, out cached) || cached == null))
                {
                    materials[key] = material;
                }
            }
        }

        /// <summary>
        /// A null name takes the string table's fallback value. The suffix is trimmed repeatedly,
        /// so a name ending in it twice loses both copies.
        /// </summary>
        private static string NormalizeName(string name)
        {
            string result = name ?? Localization.StringTable.StringAt1();
            while (result.EndsWith(Localization.StringTable.StringAt143(), StringComparison.Ordinal))
            {
                result = result.Substring(0, result.Length - Localization.StringTable.StringAt143().Length);
            }
            return result;
        }
    }
}
