/*
 * Mirrors two planet renderers as separate display copies and updates them from received state.
 * PlanetGhostPair owns one shared root and two PlanetGhostView instances, and rebuilds them only
 * when either planet's renderer changes. Each view clones the renderer's sprites, line renderers
 * and particle systems once, when it is built, and files each clone under a hierarchy path from
 * TransformPaths. On every ApplyState the view switches its clones off and turns back on only the
 * elements named in that state. Each element's pose is found by matching an FNV-1a hash of its key
 * against ability ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace App.Lobby
{
    /// <summary>
    /// One sprite element's received appearance and pose, as delivered inside a unit's appearance
    /// data.
    /// </summary>
    internal struct SpriteSnapshot
    {
        /// <summary>
        /// Looked up in PlanetGhostView's renderer table, which uses
        /// TransformPaths.GetComponentPath strings as keys, so a matching key reuses a cloned
        /// renderer and any other key creates a new one.
        /// </summary>
        public string ElementKey;
        public string SpriteName;
        public string TextureName;
        public Rect TextureRect;
        public Vector2 Pivot;
        public string MaterialName;
        public Color Tint;
        public Vector3 Position;
        public float Rotation;
        public Vector3 Scale;
        public Color Color;
        public bool FlipX;
        public bool FlipY;
        public int SortingLayerId;
        public int SortingOrder;

        /// <summary>
        /// Compares only identity fields: ElementKey, sprite and texture names by ordinal equality,
        /// and each texture-rect edge within 0.01 units. Pivot, material, colour, pose and sorting
        /// fields are ignored, so two snapshots that differ only in position still match.
        /// </summary>
        public bool MatchesSprite(SpriteSnapshot other)
        {
            return this.ElementKey == other.ElementKey && this.SpriteName == other.SpriteName && this.TextureName == other.TextureName &&
                   Mathf.Abs(this.TextureRect.x - other.TextureRect.x) < 0.01f &&
                   Mathf.Abs(this.TextureRect.y - other.TextureRect.y) < 0.01f &&
                   Mathf.Abs(this.TextureRect.width - other.TextureRect.width) < 0.01f &&
                   Mathf.Abs(this.TextureRect.height - other.TextureRect.height) < 0.01f;
        }
    }

    internal static class TransformPaths
    {
        /// <summary>
        /// 32-bit FNV-1a over UTF-16 code units, with each char XORed in whole rather than split
        /// into bytes. Null hashes like the empty string and returns the offset basis 2166136261.
        /// </summary>
        public static uint Fnv1aHash(string text)
        {
            uint hash = 2166136261u;
            string value = text ?? string.Empty;
            for (int index = 0; index < value.Length; index++)
            {
                hash ^= (uint)value[index];
                // The product wraps modulo 2^32 in C#'s default unchecked context, which the hash
                // depends on.
                hash *= 16777619u;
            }

            return hash;
        }

        /// <summary>
        /// Produces a key such as "root/Body[0]/Glow[1]/SpriteRenderer#0": the hierarchy path, then
        /// the type name and the component's index among same-type components on its object.
        /// Returns an empty string if either argument is null.
        /// </summary>
        public static string GetComponentPath(Transform root, Component component)
        {
            if (root == null || component == null)
            {
                return string.Empty;
            }

            string path = BuildPath(root, component.transform);
            Component[] components = component.transform.GetComponents(component.GetType());
            // Stays 0 if the component is not found among its own object's components of that
            // type.
            int componentIndex = 0;
            for (int index = 0; index < components.Length; index++)
            {
                if (components[index] == component)
                {
                    componentIndex = index;
                    break;
                }
            }

            return path + "/" + component.GetType().Name + "#" + componentIndex;
        }

        /// <summary>
        /// Walks up from target until it reaches root or runs out of parents, so a target outside
        /// root's hierarchy gets every ancestor up to the scene top in its path.
        /// </summary>
        private static string BuildPath(Transform root, Transform target)
        {
            if (target == root)
            {
                return "root";
            }

            List<string> segments = new List<string>();
            for (Transform current = target; current != null && current != root; current = current.parent)
            {
                // Counts earlier siblings with the same name, so two children both called "Glow"
                // become "Glow[0]" and "Glow[1]" and their paths stay distinct.
                int sameNameIndex = 0;
                if (current.parent != null)
                {
                    for (int index = 0; index < current.GetSiblingIndex(); index++)
                    {
                        Transform sibling = current.parent.GetChild(index);
                        if (sibling != null && sibling.name == current.name)
                        {
                            sameNameIndex++;
                        }
                    }
                }

                segments.Add((current.name ?? string.Empty) + "[" + sameNameIndex + "]");
            }

            // Segments are collected leaf-first during the upward walk, so they must be reversed
            // to read from root down.
            segments.Reverse();
            return "root" + (segments.Count > 0 ? "/" + string.Join("/", segments.ToArray()) : string.Empty);
        }
    }

    /// <summary>
    /// Holds the two planet copies under one shared root object so that they can be shown, hidden
    /// and destroyed together.
    /// </summary>
    internal sealed class PlanetGhostPair
    {
        private GameObject root;
        private PlanetGhostView firstView;
        private PlanetGhostView secondView;
        private PlanetRenderer firstRenderer;
        private PlanetRenderer secondRenderer;

        /// <summary>
        /// EnsureViews must run first because it may rebuild or clear both views. Each state is
        /// applied before the shared root is switched on, so nothing appears with last frame's
        /// pose.
        /// </summary>
        public void Show(scrPlanet first, scrPlanet second, Unit firstState, Unit secondState)
        {
            this.EnsureViews(first, second);
            if (this.firstView == null || this.secondView == null)
            {
                // Reached when either planet or its renderer is null; nothing is shown in that
                // case.
                return;
            }

            this.firstView.ApplyState(firstState);
            this.secondView.ApplyState(secondState);
            this.root.SetActive(true);
        }

        /// <summary>
        /// Keeps the views and their clones for reuse. Reset stops particles and the trail and
        /// clears the positioned flag, so the next Show snaps each copy to its new position.
        /// </summary>
        public void Hide()
        {
            if (this.root != null)
            {
                this.root.SetActive(false);
            }

            if (this.firstView != null)
            {
                this.firstView.Reset();
            }

            if (this.secondView != null)
            {
                this.secondView.Reset();
            }
        }

        /// <summary>
        /// Destroying the shared root also destroys both view roots, since EnsureViews parented
        /// them under it. Clearing the cached renderers makes the next EnsureViews rebuild.
        /// </summary>
        public void Release()
        {
            if (this.firstView != null)
            {
                this.firstView.Dispose();
            }

            if (this.secondView != null)
            {
                this.secondView.Dispose();
            }

            if (this.root != null)
            {
                GameObject.Destroy(this.root);
            }

            this.root = null;
            this.firstView = null;
            this.secondView = null;
            this.firstRenderer = null;
            this.secondRenderer = null;
        }

        /// <summary>
        /// Rebuilds only when the root is missing or either planet renderer differs from the one
        /// cached. Otherwise the existing clones are reused.
        /// </summary>
        private void EnsureViews(scrPlanet first, scrPlanet second)
        {
            PlanetRenderer firstPlanetRenderer = (first == null) ? null : first.planetRenderer;
            PlanetRenderer secondPlanetRenderer = (second == null) ? null : second.planetRenderer;
            if (this.root != null && this.firstRenderer == firstPlanetRenderer && this.secondRenderer == secondPlanetRenderer)
            {
                return;
            }

            // The new renderers are cached even when one is null, so repeated calls with the same
            // null pair return early instead of releasing again.
            this.Release();
            this.firstRenderer = firstPlanetRenderer;
            this.secondRenderer = secondPlanetRenderer;
            if (this.firstRenderer == null || this.secondRenderer == null)
            {
                return;
            }

            this.root = new GameObject("RealtimeHub.DebugView");
            this.firstView = new PlanetGhostView(this.firstRenderer, "RealtimeHub.DebugView.Host1");
            this.secondView = new PlanetGhostView(this.secondRenderer, "RealtimeHub.DebugView.Host2");
            // worldPositionStays is true, so each view root keeps its world pose when it moves
            // under the new parent.
            this.firstView.RootObject.transform.SetParent(this.root.transform, true);
            this.secondView.RootObject.transform.SetParent(this.root.transform, true);
        }
    }

    /// <summary>
    /// Copy of one planet renderer. It is built from the live hierarchy once and then driven
    /// entirely by received Unit states.
    /// </summary>
    internal sealed class PlanetGhostView
    {
        private const float ColorAlphaScale = 1f;
        /// <summary>
        /// Added to every sorting order so the copies draw above the local planets. The same offset
        /// is passed to line and particle clones.
        /// </summary>
        private const int SortingOrderOffset = 40;

        /// <summary>
        /// Keyed by component path or received ElementKey. spriteList holds the same renderers so
        /// they can all be switched off quickly.
        /// </summary>
        private readonly Dictionary<string, SpriteRenderer> spriteRenderers = new Dictionary<string, SpriteRenderer>();
        /// <summary>
        /// Stripped material name per key. ApplyMaterial uses it to decide whether a new material
        /// copy is needed.
        /// </summary>
        private readonly Dictionary<string, string> materialNames = new Dictionary<string, string>();
        private readonly List<SpriteRenderer> spriteList = new List<SpriteRenderer>();
        private readonly Dictionary<string, LineRendererClone> lineClones = new Dictionary<string, LineRendererClone>();
        private readonly List<LineRendererClone> lineList = new List<LineRendererClone>();
        private readonly Dictionary<string, ParticleEffect> particleEffects = new Dictionary<string, ParticleEffect>();
        private readonly List<ParticleEffect> particleList = new List<ParticleEffect>();
        private readonly PlanetTrail trail;
        private readonly Color baseColor;
        /// <summary>
        /// False until the first ApplyState after construction or Reset.
        /// </summary>
        private bool positioned;

        /// <summary>
        /// The root starts inactive and is switched on by the first ApplyState. The base colour
        /// must be sampled before the trail is built, and all clones are parented under RootObject.
        /// </summary>
        public PlanetGhostView(PlanetRenderer renderer, string name)
        {
            this.RootObject = new GameObject(name);
            this.RootObject.SetActive(false);
            if (renderer != null)
            {
                this.baseColor = SampleBaseColor(renderer, name);
                this.CloneSprites(renderer.transform);
                this.CloneLines(renderer.transform);
                this.CloneParticles(renderer.transform);
                this.trail = new PlanetTrail(this.RootObject.transform, renderer, 38);
            }
            else
            {
                // With no renderer nothing is cloned and trail stays null, so ApplyState only
                // moves and shows the empty root.
                this.baseColor = Color.white;
            }
        }

        public GameObject RootObject { get; private set; }

        public void ApplyState(Unit state)
        {
            if (this.RootObject == null)
            {
                return;
            }

            if (!this.positioned)
            {
                this.RootObject.transform.position = state.Position;
                this.positioned = true;
            }

            ApplyPose(this.RootObject.transform, state);
            this.RootObject.SetActive(true);
            // The highlight key and the planet colour are passed through, so a highlighted sprite
            // can take the planet colour on its material.
            this.ApplySprites(state.Appearance.Sprites, state.SpritePoses, state.Appearance.PlanetColor, state.Appearance.SpriteKey);
            this.ApplyLines(state.Appearance.Lines);
            // The trail and particles get the planet colour blended with the sampled base colour,
            // not the raw planet colour.
            Color tint = BlendTint(state.Appearance.PlanetColor, this.baseColor);
            bool stopped = this.ApplyParticles(state.Appearance.Particles, state.ParticlePoses, tint);
            if (this.trail != null)
            {
                if (stopped)
                {
                    this.trail.Stop();
                }
                else
                {
                    this.trail.UpdatePosition(state, tint);
                }
            }
        }

        /// <summary>
        /// Estimates the sprite's dominant hue and returns it normalised to full brightness. The
        /// fallback is chosen by whether the view name contains "gold", ignoring case.
        /// </summary>
        private static Color SampleBaseColor(PlanetRenderer renderer, string name)
        {
            Color fallback = (name ?? string.Empty).IndexOf("gold", StringComparison.OrdinalIgnoreCase) >= 0 ?
                new Color(1f, 0.22f, 0.18f, 1f) :
                new Color(0.18f, 0.3f, 1f, 1f);
            try
            {
                SpriteRenderer spriteRenderer = (renderer.sprite != null) ? renderer.sprite.meshRenderer : null;
                Sprite sprite = (spriteRenderer != null) ? spriteRenderer.sprite : null;
                Texture2D texture = (sprite != null) ? sprite.texture : null;
                // GetPixelBilinear needs a CPU-readable texture, so unreadable textures go
                // straight to the fallback.
                if (sprite == null || texture == null || !texture.isReadable)
                {
                    return fallback;
                }

                Rect rect = sprite.textureRect;
                Color sum = Color.black;
                float totalWeight = 0f;
                for (int row = 1; row <= 5; row++)
                {
                    for (int column = 1; column <= 5; column++)
                    {
                        // Samples a 5x5 grid across the middle of the sprite rect. Column 1 gives
                        // ((1/6 - 0.5) * 0.72) + 0.5 = 0.26, and column 5 gives 0.74, so the
                        // samples run from 0.26 to 0.74 in steps of 0.12. This keeps them away
                        // from the sprite's edges.
                        float u = ((column / 6f) - 0.5f) * 0.72f + 0.5f;
                        float v = ((row / 6f) - 0.5f) * 0.72f + 0.5f;
                        Color pixel = texture.GetPixelBilinear((rect.x + rect.width * u) / texture.width, (rect.y + rect.height * v) / texture.height);
                        // Transparent or dark pixels weigh little, so the average leans towards
                        // the bright, opaque body colour.
                        float weight = pixel.a * Mathf.Max(pixel.r, Mathf.Max(pixel.g, pixel.b));
                        sum.r += pixel.r * weight;
                        sum.g += pixel.g * weight;
                        sum.b += pixel.b * weight;
                        totalWeight += weight;
                    }
                }

                if (totalWeight <= 0.001f)
                {
                    return fallback;
                }

                Color average = new Color(sum.r / totalWeight, sum.g / totalWeight, sum.b / totalWeight, 1f);
                float peak = Mathf.Max(average.r, Mathf.Max(average.g, average.b));
                if (peak <= 0.001f)
                {
                    return fallback;
                }

                // Scales the average so its strongest channel is 1. For example, an average of
                // (0.4, 0.2, 0.1) has peak 0.4 and becomes (1, 0.5, 0.25).
                return new Color(
                    Mathf.Clamp01(average.r / peak),
                    Mathf.Clamp01(average.g / peak),
                    Mathf.Clamp01(average.b / peak),
                    1f);
            }
            catch
            {
                // Any exception during sampling also falls back rather than failing view
                // construction.
                return fallback;
            }
        }

        /// <summary>
        /// Multiplies the two colours, then rescales the product so its brightest channel equals
        /// the tint's brightest channel. For example, tint (0.8, 0.4, 0.2) times base (0.5, 1, 1)
        /// gives (0.4, 0.4, 0.2), so the factor is 0.8 / 0.4 = 2 and the result is (0.8, 0.8, 0.4).
        /// </summary>
        private static Color BlendTint(Color tint, Color baseColor)
        {
            Color result = new Color(tint.r * baseColor.r, tint.g * baseColor.g, tint.b * baseColor.b, 1f);
            float tintPeak = Mathf.Max(tint.r, Mathf.Max(tint.g, tint.b));
            float resultPeak = Mathf.Max(result.r, Mathf.Max(result.g, result.b));
            // When either peak is near zero, the raw product is returned unscaled, which avoids
            // dividing by zero. Alpha is always 1.
            if (tintPeak > 0.001f && resultPeak > 0.001f)
            {
                float factor = tintPeak / resultPeak;
                result.r = Mathf.Clamp01(result.r * factor);
                result.g = Mathf.Clamp01(result.g * factor);
                result.b = Mathf.Clamp01(result.b * factor);
            }

            return result;
        }

        /// <summary>
        /// Sprites and lines are not switched off here, because ApplySprites and ApplyLines disable
        /// all of them at the start of each call.
        /// </summary>
        public void Reset()
        {
            if (this.RootObject != null)
            {
                this.RootObject.SetActive(false);
            }

            for (int index = 0; index < this.particleList.Count; index++)
            {
                this.particleList[index].Stop();
            }

            if (this.trail != null)
            {
                this.trail.Stop();
            }

            this.positioned = false;
        }

        public void Dispose()
        {
            if (this.trail != null)
            {
                this.trail.DestroyEffect();
            }

            // Once RootObject is null, later ApplyState calls return at once. The GameObject
            // itself is destroyed by the owning pair's root.
            this.RootObject = null;
        }

        private void CloneSprites(Transform root)
        {
            // The true argument includes inactive children, and the results include the root's own
            // component, whose path is "root/SpriteRenderer#N".
            SpriteRenderer[] renderers = root.GetComponentsInChildren<SpriteRenderer>(true);
            for (int index = 0; index < renderers.Length; index++)
            {
                SpriteRenderer source = renderers[index];
                if (source == null)
                {
                    continue;
                }

                string path = TransformPaths.GetComponentPath(root, source);
                // Skips objects whose path or name marks them as this feature's own display
                // objects.
                if ((path ?? string.Empty).IndexOf("RealtimeHubDebug", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    string.Equals((source.gameObject.name ?? string.Empty), "RealtimeHub.DebugView", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (this.spriteRenderers.ContainsKey(path))
                {
                    continue;
                }

                GameObject cloneObject = new GameObject("Realtime " + source.gameObject.name);
                cloneObject.transform.SetParent(this.RootObject.transform, false);
                // Places the clone relative to RootObject the way the source sits relative to the
                // planet root.
                CopyRelativePose(root, source.transform, cloneObject.transform);
                SpriteRenderer clone = cloneObject.AddComponent<SpriteRenderer>();
                clone.sprite = source.sprite;
                if (source.sharedMaterial != null)
                {
                    // Copied rather than shared, so later colour changes on the clone never touch
                    // the planet's own material.
                    clone.sharedMaterial = new Material(source.sharedMaterial);
                }
                clone.color = source.color;
                clone.flipX = source.flipX;
                clone.flipY = source.flipY;
                clone.sortingLayerID = source.sortingLayerID;
                // Ghosts draw above the local planets.
                clone.sortingOrder = source.sortingOrder + SortingOrderOffset;
                // Clones stay hidden until an ApplySprites call names them.
                clone.enabled = false;
                this.spriteRenderers.Add(path, clone);
                // The source material's stripped name is recorded, so a received material name
                // that differs only by the neutral suffix will not trigger a swap.
                this.materialNames[path] = StripNeutralSuffix((source.sharedMaterial != null) ? source.sharedMaterial.name : string.Empty);
                this.spriteList.Add(clone);
            }
        }

        private void CloneParticles(Transform root)
        {
            ParticleSystem[] systems = root.GetComponentsInChildren<ParticleSystem>(true);
            for (int index = 0; index < systems.Length; index++)
            {
                ParticleSystem source = systems[index];
                if (source == null)
                {
                    continue;
                }

                // Unlike CloneSprites and CloneLines, no debug-name filter is applied before
                // cloning.
                string path = TransformPaths.GetComponentPath(root, source);
                if (this.particleEffects.ContainsKey(path))
                {
                    continue;
                }

                // A null return from Create leaves the system uncloned. ApplyParticles can still
                // build an effect for it later from the cache.
                ParticleEffect effect = ParticleEffect.Create(source, this.RootObject.transform, root, path);
                if (effect != null)
                {
                    this.particleEffects.Add(path, effect);
                    this.particleList.Add(effect);
                }
            }
        }

        private void CloneLines(Transform root)
        {
            LineRenderer[] lines = root.GetComponentsInChildren<LineRenderer>(true);
            for (int index = 0; index < lines.Length; index++)
            {
                LineRenderer source = lines[index];
                if (source == null)
                {
                    continue;
                }

                string path = TransformPaths.GetComponentPath(root, source);
                if ((path ?? string.Empty).IndexOf("RealtimeHubDebug", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    string.Equals((source.gameObject.name ?? string.Empty), "RealtimeHub.DebugView", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (this.lineClones.ContainsKey(path))
                {
                    continue;
                }

                // Line clones are keyed by path here, but ApplyLines looks them up by Item.Name,
                // so a received name must equal a component path to drive a line.
                LineRendererClone clone = LineRendererClone.Create(source, this.RootObject.transform, root);
                if (clone != null)
                {
                    this.lineClones.Add(path, clone);
                    this.lineList.Add(clone);
                }
            }
        }

        private void ApplySprites(SpriteSnapshot[] sprites, Ability[] abilities, Color tint, string highlightKey)
        {
            // Everything starts hidden, so only sprites present in this snapshot array and matched
            // to an ability end up enabled.
            for (int index = 0; index < this.spriteList.Count; index++)
            {
                this.spriteList[index].enabled = false;
            }

            int count = sprites == null ? 0 : sprites.Length;
            for (int index = 0; index < count; index++)
            {
                SpriteSnapshot snapshot = sprites[index];
                SpriteRenderer renderer;
                // A key unknown to the cloned hierarchy, or one that maps to a destroyed renderer,
                // gets a new, initially hidden renderer registered under that key.
                if (!this.spriteRenderers.TryGetValue(snapshot.ElementKey ?? string.Empty, out renderer) || renderer == null)
                {
                    renderer = this.CreateSpriteRenderer(snapshot);
                }

                // When the cache cannot supply the sprite, the current sprite is kept only if its
                // name, texture and rect match the snapshot; otherwise the element stays hidden
                // this frame.
                Sprite sprite = SpriteCache.GetSprite(snapshot.SpriteName, snapshot.TextureName, snapshot.TextureRect, snapshot.Pivot);
                if (sprite != null)
                {
                    renderer.sprite = sprite;
                }
                else if (!SpriteMatches(renderer.sprite, snapshot))
                {
                    renderer.enabled = false;
                    continue;
                }
                this.ApplyMaterial(renderer, snapshot.ElementKey, snapshot.MaterialName);

                Ability ability;
                // With no ability for this key, the renderer keeps its new sprite and material but
                // stays disabled from the loop start.
                if (!TryFindAbility(abilities, TransformPaths.Fnv1aHash(snapshot.ElementKey), out ability))
                {
                    continue;
                }

                // Highlighting needs an exact, case-sensitive key match. A highlighted element
                // draws white, and its material colour becomes the received tint instead of the
                // ability's material colour.
                bool highlighted = !string.IsNullOrEmpty(highlightKey) && string.Equals(snapshot.ElementKey ?? string.Empty, highlightKey, StringComparison.Ordinal);
                // Alpha is multiplied by ColorAlphaScale, so the colour's own alpha reaches the
                // renderer only scaled by that factor.
                Color color = highlighted ? Color.white : ability.Tint;
                color.a *= ColorAlphaScale;
                renderer.color = color;
                Material material = renderer.sharedMaterial;
                if (material != null && material.HasProperty("_Color"))
                {
                    material.color = highlighted ? tint : ability.MaterialColor;
                }
                renderer.flipX = snapshot.FlipX;
                renderer.flipY = snapshot.FlipY;
                renderer.sortingLayerID = snapshot.SortingLayerId;
                renderer.sortingOrder = snapshot.SortingOrder + SortingOrderOffset;
                // The local pose comes from the ability's Origin, Rotation and Scale, not from the
                // snapshot's own Position, Rotation and Scale fields.
                renderer.transform.localPosition = ability.Origin;
                renderer.transform.localRotation = Quaternion.Euler(0f, 0f, ability.Rotation);
                renderer.transform.localScale = ability.Scale;
                renderer.enabled = true;
            }
        }

        /// <summary>
        /// Created when a received key has no cloned renderer. It stays disabled until ApplySprites
        /// enables it in the same pass.
        /// </summary>
        private SpriteRenderer CreateSpriteRenderer(SpriteSnapshot snapshot)
        {
            GameObject spriteObject = new GameObject("RealtimeSprite");
            spriteObject.transform.SetParent(this.RootObject.transform, false);
            SpriteRenderer renderer = spriteObject.AddComponent<SpriteRenderer>();
            Material material = MaterialCache.GetMaterial(snapshot.MaterialName);
            if (material != null)
            {
                renderer.sharedMaterial = new Material(material);
                // A name is recorded only when the cache returned a material. Otherwise
                // ApplyMaterial finds no entry and retries the lookup on later frames.
                this.materialNames[snapshot.ElementKey ?? string.Empty] = StripNeutralSuffix(snapshot.MaterialName);
            }
            renderer.enabled = false;
            this.spriteRenderers[snapshot.ElementKey ?? string.Empty] = renderer;
            this.spriteList.Add(renderer);
            return renderer;
        }

        private void ApplyMaterial(SpriteRenderer renderer, string elementKey, string materialName)
        {
            string key = elementKey ?? string.Empty;
            string strippedName = StripNeutralSuffix(materialName);
            string currentName;
            // Copies a new material only when the stripped name changes. If the cache lookup
            // fails, the old material and name are kept. A non-empty recorded name means the
            // renderer holds a copy made here, which is destroyed when the new copy replaces it.
            if (this.materialNames.TryGetValue(key, out currentName) && currentName == strippedName)
            {
                return;
            }

            Material material = MaterialCache.GetMaterial(materialName);
            if (material != null)
            {
                if (!string.IsNullOrEmpty(currentName))
                {
                    UnityEngine.Object.Destroy(renderer.sharedMaterial);
                }

                renderer.sharedMaterial = new Material(material);
                this.materialNames[key] = strippedName;
            }
        }

        /// <summary>
        /// Removes every trailing "_RealtimeNeutral", case-sensitively, so
        /// "Glow_RealtimeNeutral_RealtimeNeutral" becomes "Glow". Null gives an empty string.
        /// </summary>
        private static string StripNeutralSuffix(string name)
        {
            string result = name ?? string.Empty;
            while (result.EndsWith("_RealtimeNeutral", StringComparison.Ordinal))
            {
                result = result.Substring(0, result.Length - "_RealtimeNeutral".Length);
            }

            return result;
        }

        /// <summary>
        /// Hides every line clone, then passes matching items to their clone. Unknown names are
        /// ignored, and no new clone is created for them.
        /// </summary>
        private void ApplyLines(Item[] lines)
        {
            for (int index = 0; index < this.lineList.Count; index++)
            {
                this.lineList[index].Line.enabled = false;
            }

            int count = lines == null ? 0 : lines.Length;
            for (int index = 0; index < count; index++)
            {
                Item line = lines[index];
                LineRendererClone clone;
                if (this.lineClones.TryGetValue(line.Name ?? string.Empty, out clone) && clone != null)
                {
                    clone.Apply(line, SortingOrderOffset, ColorAlphaScale);
                }
            }
        }

        /// <summary>
        /// Flags every effect inactive, applies each usable profile, then stops any effect whose
        /// Active flag is still false.
        /// </summary>
        private bool ApplyParticles(Profile[] profiles, Ability[] abilities, Color tint)
        {
            for (int index = 0; index < this.particleList.Count; index++)
            {
                this.particleList[index].Active = false;
            }

            int count = profiles == null ? 0 : profiles.Length;
            for (int index = 0; index < count; index++)
            {
                Profile profile = profiles[index];
                // Profiles in a stopped, paused or unknown state are skipped, so their effects
                // keep Active false and are stopped below.
                if (IsInactiveState(profile.ObjectName))
                {
                    continue;
                }

                ParticleEffect effect;
                if (!this.particleEffects.TryGetValue(profile.Name ?? string.Empty, out effect) || effect == null)
                {
                    ParticleSystem system = ParticleSystemCache.GetParticleSystem(profile.ObjectName, profile.MaterialName);
                    // Built from a cached system with a null source root. It is registered under
                    // the profile name, so later frames reuse it.
                    effect = ParticleEffect.Create(system, this.RootObject.transform, null, profile.Name ?? string.Empty);
                    if (effect == null)
                    {
                        continue;
                    }

                    this.particleEffects[profile.Name ?? string.Empty] = effect;
                    this.particleList.Add(effect);
                }

                Ability ability;
                // Hashes the raw profile name, while the lookup above used the null-to-empty form.
                // FNV-1a hashes null and empty the same, so the two agree.
                if (!TryFindAbility(abilities, TransformPaths.Fnv1aHash(profile.Name), out ability))
                {
                    continue;
                }

                effect.Apply(profile, ability, SortingOrderOffset, ColorAlphaScale, tint);
            }

            for (int index = 0; index < this.particleList.Count; index++)
            {
                ParticleEffect effect = this.particleList[index];
                if (!effect.Active)
                {
                    effect.Stop();
                }
            }

            return false;
        }

        /// <summary>
        /// Case-insensitive match against three state words. Null and any other value count as
        /// active.
        /// </summary>
        private static bool IsInactiveState(string state)
        {
            string value = state ?? string.Empty;
            return string.Equals(value, "Stopped", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(value, "Paused", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(value, "Unknown", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Same identity test as SpriteSnapshot.MatchesSprite, but against a live Sprite. It uses
        /// sprite.rect and the texture's name, and null names count as empty.
        /// </summary>
        private static bool SpriteMatches(Sprite sprite, SpriteSnapshot snapshot)
        {
            if (sprite == null)
            {
                return false;
            }

            string textureName = sprite.texture != null ? sprite.texture.name ?? string.Empty : string.Empty;
            Rect rect = sprite.rect;
            return (sprite.name ?? string.Empty) == (snapshot.SpriteName ?? string.Empty) &&
                   textureName == (snapshot.TextureName ?? string.Empty) &&
                   Mathf.Abs(rect.x - snapshot.TextureRect.x) < 0.01f &&
                   Mathf.Abs(rect.y - snapshot.TextureRect.y) < 0.01f &&
                   Mathf.Abs(rect.width - snapshot.TextureRect.width) < 0.01f &&
                   Mathf.Abs(rect.height - snapshot.TextureRect.height) < 0.01f;
        }

        /// <summary>
        /// Linear scan in which the first id match wins. If two element keys hash to the same id,
        /// both get the first ability. A null array yields false and a default ability.
        /// </summary>
        private static bool TryFindAbility(Ability[] abilities, uint id, out Ability ability)
        {
            if (abilities != null)
            {
                for (int index = 0; index < abilities.Length; index++)
                {
                    if (abilities[index].Id == id)
                    {
                        ability = abilities[index];
                        return true;
                    }
                }
            }

            ability = default(Ability);
            return false;
        }

        /// <summary>
        /// Sets world position and z-only rotation, but sets scale as localScale; under the pair's
        /// untransformed root the two agree.
        /// </summary>
        private static void ApplyPose(Transform target, Unit state)
        {
            target.position = state.Position;
            target.rotation = Quaternion.Euler(0f, 0f, state.Rotation);
            target.localScale = state.Scale;
        }

        private static void CopyRelativePose(Transform root, Transform source, Transform target)
        {
            Vector3 rootScale = root.lossyScale;
            Vector3 sourceScale = source.lossyScale;
            target.localPosition = root.InverseTransformPoint(source.position);
            // Only the z angle is kept. DeltaAngle wraps the difference into [-180, 180], so a
            // root at 350 degrees and a source at 10 degrees give 20.
            target.localRotation = Quaternion.Euler(0f, 0f, Mathf.DeltaAngle(root.eulerAngles.z, source.eulerAngles.z));
            // The lossy scale ratio gives the source's scale relative to the root. For example, a
            // source at 2 under a root at 0.5 gets a local scale of 4.
            target.localScale = new Vector3(SafeDivide(sourceScale.x, rootScale.x), SafeDivide(sourceScale.y, rootScale.y), SafeDivide(sourceScale.z, rootScale.z));
        }

        private static float SafeDivide(float value, float divisor)
        {
            // A divisor under 0.0001 in magnitude returns the value unchanged instead of dividing.
            return Mathf.Abs(divisor) < 0.0001f ? value : value / divisor;
        }
    }
}
