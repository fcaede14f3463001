/*
 * Finds loaded sprites by name, texture name, rect and pivot. It uses a static dictionary that
 * refreshes from every Sprite in memory when a lookup misses or hits a destroyed entry, at most
 * once per 0.5 seconds of unscaled time. Keys round rect and pivot to hundredths, so values closer
 * than about 0.005 can share a key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace App.Lobby
{
    internal static class SpriteCache
    {
        private static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        /// <summary>
        /// Starts at -100 so the first lookup always passes the 0.5 second check.
        /// </summary>
        private static float lastRefresh = -100f;

        public static Sprite GetSprite(string name, string textureName, Rect rect, Vector2 pivot)
        {
            string key = BuildKey(name, textureName, rect, pivot);
            Sprite sprite;
            if (sprites.TryGetValue(key, out sprite) && sprite != null)
            {
                return sprite;
            }
            // Inside the window a miss returns null or the destroyed entry left by TryGetValue.
            if (Time.unscaledTime - lastRefresh > 0.5f)
            {
                Refresh();
                sprites.TryGetValue(key, out sprite);
            }
            return sprite;
        }

        private static void Refresh()
        {
            lastRefresh = Time.unscaledTime;
            Sprite[] all = Resources.FindObjectsOfTypeAll<Sprite>();
            foreach (Sprite sprite in all)
            {
                if (sprite == null)
                {
                    continue;
                }
                string texture;
                // A sprite without a texture is keyed with the fallback texture name, the same key
                // a lookup builds from a null texture name.
                if (sprite.texture != null)
                {
                    texture = sprite.texture.name ?? Localization.StringTable.StringAt1();
                }
                else
                {
                    texture = Localization.StringTable.StringAt1();
                }
                string key = BuildKey(sprite.name ?? Localization.StringTable.StringAt1(), texture, sprite.rect, sprite.pivot);
                Sprite cached;
                // The first sprite found for a key is kept while it lives. An entry whose sprite
                // was destroyed is replaced by a sprite loaded later for the same key.
                if (!sprites.TryGetValue(key, out cached) || cached == null)
                {
                    sprites[key] = sprite;
                }
            }
        }

        /// <summary>
        /// The key holds the name, the texture, then rect x, y, width and height and pivot x and y
        /// as integer hundredths, all joined by string-table separators.
        /// </summary>
        private static string BuildKey(string name, string textureName, Rect rect, Vector2 pivot)
        {
            return string.Concat(new object[] { name ?? Localization.StringTable.StringAt1(), Localization.StringTable.StringAt158(), textureName ?? Localization.StringTable.StringAt1(), Localization.StringTable.StringAt158(), Round(rect.x), Localization.StringTable.StringAt133(), Round(rect.y), Localization.StringTable.StringAt133(), Round(rect.width), Localization.StringTable.StringAt133(), Round(rect.height), Localization.StringTable.StringAt133(), Round(pivot.x), Localization.StringTable.StringAt133(), Round(pivot.y) });
        }

        /// <summary>
        /// Scales by 100 and rounds to the nearest integer: 0.5 gives 50, and 0.126 gives 12.6,
        /// which rounds to 13.
        /// </summary>
        private static int Round(float value)
        {
            return Mathf.RoundToInt(value * 100f);
        }
    }
}
