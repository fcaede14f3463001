/*
 * Draws a soft particle trail behind a moving unit. The constructor builds a standalone
 * world-space ParticleSystem with emission off. Its material is a copy of a trail material found
 * on the planet or, failing that, a generated material with a radial-falloff texture. Each
 * UpdatePosition call emits particles by hand along the path from the previous call's position,
 * and restarts the trail after a jump. Stop clears the particles and forgets the last position.
 * DestroyEffect releases the root object and the material, while the generated texture stays
 * shared for later trails.
 */
using System;
using UnityEngine;

namespace App.Lobby
{
    internal sealed class PlanetTrail
    {
        private readonly GameObject root;
        private readonly ParticleSystem particles;
        private readonly ParticleSystemRenderer particleRenderer;
        private readonly Material material;
        /// <summary>
        /// Built once and shared by every trail that falls back to the generated material. Nothing
        /// here destroys it.
        /// </summary>
        private static Texture2D trailTexture;
        /// <summary>
        /// False before the first UpdatePosition and after Stop, so the next update only records a
        /// start point.
        /// </summary>
        private bool hasLastPosition;
        private Vector3 lastPosition;

        public PlanetTrail(Transform parent, PlanetRenderer planet, int sortingOrder)
        {
            material = CreateMaterial(planet);
            root = new GameObject(Localization.StringTable.StringAt147());
            // The root sits at the scene root with an identity transform and simulates in world
            // space, so emitted positions are used exactly as given.
            root.transform.SetParent(null, false);
            root.transform.position = Vector3.zero;
            root.transform.rotation = Quaternion.identity;
            root.transform.localScale = Vector3.one;
            particles = root.AddComponent<ParticleSystem>();
            ParticleSystem.MainModule main = particles.main;
            main.loop = false;
            main.playOnAwake = false;
            main.simulationSpace = ParticleSystemSimulationSpace.World;
            main.maxParticles = 1500;
            main.startLifetime = new ParticleSystem.MinMaxCurve(0.38f, 0.68f);
            main.startSpeed = new ParticleSystem.MinMaxCurve(0.01f, 0.06f);
            main.startSize = new ParticleSystem.MinMaxCurve(0.08f, 0.18f);
            ParticleSystem.EmissionModule emission = particles.emission;
            // Emission and shape are off, so particles appear only through EmitSegment.
            emission.enabled = false;
            ParticleSystem.ShapeModule shape = particles.shape;
            shape.enabled = false;
            ParticleSystem.ColorOverLifetimeModule colorOverLifetime = particles.colorOverLifetime;
            colorOverLifetime.enabled = true;
            Gradient gradient = new Gradient();
            // Alpha fades from 0.92 to 0.62 at 55% of life, then to 0. This multiplies each
            // particle's own start alpha.
            gradient.SetKeys(new GradientColorKey[] { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) }, new GradientAlphaKey[] { new GradientAlphaKey(0.92f, 0f), new GradientAlphaKey(0.62f, 0.55f), new GradientAlphaKey(0f, 1f) });
            colorOverLifetime.color = new ParticleSystem.MinMaxGradient(gradient);
            particleRenderer = root.GetComponent<ParticleSystemRenderer>();
            if (particleRenderer != null)
            {
                particleRenderer.renderMode = ParticleSystemRenderMode.Billboard;
                // Takes the sorting layer from the planet's sprite renderer when there is one. The
                // order is one above the given sortingOrder.
                SpriteRenderer planetSprite = planet.sprite == null ? null : planet.sprite.meshRenderer;
                if (planetSprite != null)
                {
                    particleRenderer.sortingLayerID = planetSprite.sortingLayerID;
                }
                particleRenderer.sortingOrder = sortingOrder + 1;
                if (material != null)
                {
                    // CreateMaterial made a copy, so changes to this material's color never reach
                    // the planet's own material.
                    particleRenderer.sharedMaterial = material;
                }
            }
            particles.Play();
        }

        /// <summary>
        /// Every call first resets the material color to white. The alpha of color is dropped,
        /// because EmitSegment picks its own. The first call after construction or Stop, and any
        /// jump over 3 units, clears and restarts the system without emitting, so a teleport draws
        /// no streak across the map.
        /// </summary>
        public void UpdatePosition(Unit unit, Color color)
        {
            if (particles == null)
            {
                return;
            }
            Vector3 position = unit.Position;
            Color opaque = color;
            opaque.a = 1f;
            ResetMaterialColor();
            if (!hasLastPosition || Vector3.Distance(lastPosition, position) > 3f)
            {
                particles.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                particles.Play();
                lastPosition = position;
                hasLastPosition = true;
                return;
            }
            // Example: moving 0.5 units since lastPosition passes the 0.008 check and emits a
            // segment over those 0.5 units.
            float distance = Vector3.Distance(lastPosition, position);
            // Moves under 0.008 units draw nothing and lastPosition stays, so a slow drift adds
            // up until it draws a segment.
            if (distance >= 0.008f)
            {
                EmitSegment(lastPosition, position, distance, opaque);
                lastPosition = position;
            }
        }

        public void Stop()
        {
            hasLastPosition = false;
            if (particles != null)
            {
                particles.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
            }
        }

        public void DestroyEffect()
        {
            if (root != null)
            {
                UnityEngine.Object.Destroy(root);
            }
            if (material != null)
            {
                UnityEngine.Object.Destroy(material);
            }
        }

        private void EmitSegment(Vector3 from, Vector3 to, float distance, Color color)
        {
            if (!particles.isPlaying)
            {
                particles.Play();
            }
            // Builds one step per 0.013 units, between 1 and 64 steps, with 5 particles each. For
            // 0.1 units that is ceil(7.69) = 8 steps and 40 particles. From about 0.832 units
            // upward the cap of 64 steps gives 320 particles. maxParticles at 1500 limits how many
            // can be alive at once.
            int steps = Mathf.Clamp(Mathf.CeilToInt(distance / 0.013f), 1, 64);
            for (int step = 0; step < steps; step++)
            {
                float start = (float)step / steps;
                float end = (float)(step + 1) / steps;
                for (int index = 0; index < 5; index++)
                {
                    // Each particle lands at a random point inside its own step's slice of the
                    // segment. Each slice gets an equal share, so the spacing stays even.
                    float fraction = UnityEngine.Random.Range(start, end);
                    Vector3 point = Vector3.Lerp(from, to, fraction);
                    // The offset is up to 0.08 units in x and y. The velocity is 0.18 times that
                    // offset, so particles drift outward at no more than 0.0144 units per second.
                    Vector2 jitter = UnityEngine.Random.insideUnitCircle * 0.08f;
                    ParticleSystem.EmitParams emitParams = default(ParticleSystem.EmitParams);
                    emitParams.position = point + new Vector3(jitter.x, jitter.y, 0f);
                    emitParams.velocity = new Vector3(jitter.x, jitter.y, 0f) * 0.18f;
                    // Alpha is random between 0.35 and 0.72, before the lifetime fade is applied.
                    emitParams.startColor = new Color(color.r, color.g, color.b, UnityEngine.Random.Range(0.35f, 0.72f));
                    emitParams.startSize = UnityEngine.Random.Range(0.08f, 0.18f);
                    emitParams.startLifetime = UnityEngine.Random.Range(0.38f, 0.68f);
                    particles.Emit(emitParams, 1);
                }
            }
        }

        /// <summary>
        /// Sets the property named by the string table to white, when the material has it.
        /// </summary>
        private void ResetMaterialColor()
        {
            if (particleRenderer != null && particleRenderer.sharedMaterial != null && particleRenderer.sharedMaterial.HasProperty(Localization.StringTable.StringAt116()))
            {
                particleRenderer.sharedMaterial.color = Color.white;
            }
        }

        /// <summary>
        /// Searches the planet's particle renderers, including inactive ones, that have materials.
        /// A name matching the first trail name wins at once. Otherwise the first renderer matching
        /// either of the other two names is used. The copy is whitened and kept out of saving. With
        /// no planet or no match, it builds a material from a shader found by name. If that shader
        /// is missing it returns null, and the constructor leaves the renderer's material unset.
        /// </summary>
        private static Material CreateMaterial(PlanetRenderer planet)
        {
            if (planet != null)
            {
                ParticleSystemRenderer source = null;
                ParticleSystemRenderer[] renderers = planet.GetComponentsInChildren<ParticleSystemRenderer>(true);
                foreach (ParticleSystemRenderer candidate in renderers)
                {
                    if (candidate == null || candidate.sharedMaterial == null)
                    {
                        continue;
                    }
                    string name = candidate.gameObject.name ?? Localization.StringTable.StringAt1();
                    if (source == null && (name.Equals(Localization.StringTable.StringAt145(), StringComparison.OrdinalIgnoreCase) || name.Equals(Localization.StringTable.StringAt146(), StringComparison.OrdinalIgnoreCase)))
                    {
                        source = candidate;
                    }
                    if (name.Equals(Localization.StringTable.StringAt144(), StringComparison.OrdinalIgnoreCase))
                    {
                        source = candidate;
                        break;
                    }
                }
                if (source != null && source.sharedMaterial != null)
                {
                    Material copy = new Material(source.sharedMaterial);
                    copy.name = Localization.StringTable.StringAt148();
                    copy.hideFlags = HideFlags.HideAndDontSave;
                    if (copy.HasProperty(Localization.StringTable.StringAt116()))
                    {
                        copy.color = Color.white;
                    }
                    return copy;
                }
            }
            Shader shader = Shader.Find(Localization.StringTable.StringAt149());
            if (shader == null)
            {
                return null;
            }
            Material material = new Material(shader);
            material.name = Localization.StringTable.StringAt150();
            material.hideFlags = HideFlags.HideAndDontSave;
            if (material.HasProperty(Localization.StringTable.StringAt151()))
            {
                material.SetTexture(Localization.StringTable.StringAt151(), GetTrailTexture());
            }
            if (material.HasProperty(Localization.StringTable.StringAt116()))
            {
                material.color = Color.white;
            }
            // 3000 is the start of Unity's Transparent render queue.
            material.renderQueue = 3000;
            return material;
        }

        /// <summary>
        /// Fills a 64×64 white texture whose alpha falls off from the center, as (1 − distance /
        /// 30.72) ^ 1.65 clamped at 0. Next to the center, at distance 0.707, alpha is about 0.96.
        /// Pixels 30.72 or more from the center, including the corners, are fully transparent.
        /// </summary>
        private static Texture2D GetTrailTexture()
        {
            if (trailTexture != null)
            {
                return trailTexture;
            }
            Color[] pixels = new Color[64 * 64];
            Vector2 center = new Vector2(31.5f, 31.5f);
            float radius = 30.72f;
            for (int row = 0; row < 64; row++)
            {
                for (int column = 0; column < 64; column++)
                {
                    float distance = Vector2.Distance(new Vector2(column, row), center) / radius;
                    float alpha = Mathf.Pow(Mathf.Clamp01(1f - distance), 1.65f);
                    pixels[row * 64 + column] = new Color(1f, 1f, 1f, alpha);
                }
            }
            trailTexture = new Texture2D(64, 64, TextureFormat.RGBA32, false);
            trailTexture.name = Localization.StringTable.StringAt152();
            trailTexture.hideFlags = HideFlags.HideAndDontSave;
            trailTexture.filterMode = FilterMode.Bilinear;
            trailTexture.wrapMode = TextureWrapMode.Clamp;
            trailTexture.SetPixels(pixels);
            // Uploads without mipmaps and marks the texture non-readable, freeing its CPU-side
            // copy. After this, the pixels can no longer be read or rewritten from script.
            trailTexture.Apply(false, true);
            return trailTexture;
        }
    }
}
