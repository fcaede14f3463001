/*
 * Wraps an inactive clone of a ParticleSystem and drives it from Profile and Ability data. Create
 * instantiates the source object, removes its scripts, and silences every child system and
 * renderer except the root system's own renderer, whose material it copies. The constructor then
 * classifies the clone by its name and source key as burst, named trail and tinted, and keeps the
 * alpha keys of its color-over-lifetime gradient. Apply repositions, recolors and reconfigures the
 * modules on each call and plays the system. Stop clears the particles, deactivates the object and
 * resets the burst state, so the next Apply starts with a fresh burst.
 */
using System;
using UnityEngine;

namespace App.Lobby
{
    internal sealed class ParticleEffect
    {
        private readonly ParticleSystem particles;
        private readonly ParticleSystemRenderer particleRenderer;
        /// <summary>
        /// Taken once from the source gradient. BuildGradient reuses them, so recoloring keeps the
        /// original fade over lifetime.
        /// </summary>
        private readonly GradientAlphaKey[] alphaKeys;
        /// <summary>
        /// True only when the object name and the source key both contain their markers. The name
        /// test ignores case; the key test does not.
        /// </summary>
        private readonly bool isBurst;
        private readonly bool isNamedTrail;
        private readonly bool usesTint;
        /// <summary>
        /// Together with lastBurstPosition, this tracks whether the first burst has been emitted.
        /// Stop clears it.
        /// </summary>
        private bool burstStarted;
        private Vector3 lastBurstPosition;
        /// <summary>
        /// Apply sets this to true; Stop leaves it unchanged.
        /// </summary>
        public bool Active;

        private ParticleEffect(ParticleSystem system, string sourceKey)
        {
            particles = system;
            particleRenderer = system.GetComponent<ParticleSystemRenderer>();
            isBurst = (system.gameObject.name ?? Localization.StringTable.StringAt1()).IndexOf(Localization.StringTable.StringAt154(), StringComparison.OrdinalIgnoreCase) >= 0 &&
                 (sourceKey ?? Localization.StringTable.StringAt1()).IndexOf(Localization.StringTable.StringAt126(), StringComparison.Ordinal) >= 0;
            string name = system.gameObject.name ?? Localization.StringTable.StringAt1();
            isNamedTrail = string.Equals(name, Localization.StringTable.StringAt144(), StringComparison.OrdinalIgnoreCase) ||
                 string.Equals(name, Localization.StringTable.StringAt145(), StringComparison.OrdinalIgnoreCase) ||
                 string.Equals(name, Localization.StringTable.StringAt146(), StringComparison.OrdinalIgnoreCase);
            string key = sourceKey ?? Localization.StringTable.StringAt1();
            // Tinting covers named trails, bursts, and any name or source key containing either of
            // two markers, ignoring case.
            usesTint = isNamedTrail || isBurst || name.IndexOf(Localization.StringTable.StringAt155(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                 name.IndexOf(Localization.StringTable.StringAt156(), StringComparison.OrdinalIgnoreCase) >= 0 || key.IndexOf(Localization.StringTable.StringAt155(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                 key.IndexOf(Localization.StringTable.StringAt156(), StringComparison.OrdinalIgnoreCase) >= 0;
            ParticleSystem.ColorOverLifetimeModule colorOverLifetime = system.colorOverLifetime;
            alphaKeys = GetAlphaKeys(colorOverLifetime.color);
        }

        /// <summary>
        /// Reports 0 once the system is destroyed, through Unity's null check.
        /// </summary>
        public int GetParticleCount() => particles == null ? 0 : particles.particleCount;

        /// <summary>
        /// Returns null when source or parent is null. It also returns null when the copy has no
        /// ParticleSystem on its root, and destroys that copy first. Unlike LineRendererClone,
        /// reference may be null, in which case the copy keeps its own transform values.
        /// </summary>
        public static ParticleEffect Create(ParticleSystem source, Transform parent, Transform reference, string sourceKey)
        {
            if (source == null || parent == null)
            {
                return null;
            }
            GameObject clone = UnityEngine.Object.Instantiate<GameObject>(source.gameObject);
            clone.name = Localization.StringTable.StringAt157() + source.gameObject.name;
            clone.transform.SetParent(parent, false);
            if (reference != null)
            {
                CopyRelativeTransform(reference, source.transform, clone.transform);
            }
            ParticleSystem system = clone.GetComponent<ParticleSystem>();
            if (system == null)
            {
                UnityEngine.Object.Destroy(clone);
                return null;
            }
            // Scripts are disabled as well as destroyed, because Destroy only takes effect at the
            // end of the frame and they would otherwise still run until then.
            MonoBehaviour[] behaviours = clone.GetComponentsInChildren<MonoBehaviour>(true);
            for (int index = 0; index < behaviours.Length; index++)
            {
                behaviours[index].enabled = false;
                UnityEngine.Object.Destroy(behaviours[index]);
            }
            // Child systems are stopped and cleared, and their renderers are hidden, so only the
            // root system draws.
            ParticleSystem[] children = clone.GetComponentsInChildren<ParticleSystem>(true);
            for (int childIndex = 0; childIndex < children.Length; childIndex++)
            {
                if (children[childIndex] == system)
                {
                    continue;
                }
                children[childIndex].Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                ParticleSystemRenderer childRenderer = children[childIndex].GetComponent<ParticleSystemRenderer>();
                if (childRenderer != null)
                {
                    childRenderer.enabled = false;
                }
            }
            // Every other renderer on the copy is disabled, leaving only the root system's
            // renderer as it was.
            Renderer[] renderers = clone.GetComponentsInChildren<Renderer>(true);
            ParticleSystemRenderer mainRenderer = system.GetComponent<ParticleSystemRenderer>();
            for (int rendererIndex = 0; rendererIndex < renderers.Length; rendererIndex++)
            {
                if (renderers[rendererIndex] != mainRenderer)
                {
                    renderers[rendererIndex].enabled = false;
                }
            }
            if (mainRenderer != null && mainRenderer.sharedMaterial != null)
            {
                // The copied material lets Apply set its color without changing the source's
                // shared material.
                mainRenderer.sharedMaterial = new Material(mainRenderer.sharedMaterial);
            }
            system.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
            clone.SetActive(false);
            return new ParticleEffect(system, sourceKey);
        }

        /// <summary>
        /// The full configuration is re-applied on every call. Tinted effects take RGB from tint
        /// and keep the profile's alphas, then both alphas are scaled by alpha: a profile min alpha
        /// of 0.6 with alpha 0.5 gives 0.3. Lifetime and size change only when the profile's
        /// maximum is above zero, and their minimums are floored at 0.001.
        /// </summary>
        public void Apply(Profile profile, Ability ability, int sortingOffset, float alpha, Color tint)
        {
            Active = true;
            Transform transform = particles.transform;
            transform.localPosition = ability.Origin;
            transform.localRotation = Quaternion.Euler(0f, 0f, ability.Rotation);
            transform.localScale = ability.Scale;
            if (!particles.gameObject.activeSelf)
            {
                particles.gameObject.SetActive(true);
            }
            Color minColor = profile.MinColor;
            Color maxColor = profile.MaxColor;
            if (usesTint)
            {
                minColor = new Color(tint.r, tint.g, tint.b, minColor.a);
                maxColor = new Color(tint.r, tint.g, tint.b, maxColor.a);
            }
            minColor.a *= alpha;
            maxColor.a *= alpha;
            ParticleSystem.MainModule main = particles.main;
            main.startColor = new ParticleSystem.MinMaxGradient(minColor, maxColor);
            main.loop = profile.Loop;
            // At least one particle is always allowed, even for a zero or negative profile value.
            main.maxParticles = Mathf.Max(1, profile.MaxParticles);
            // Clamped to 0..2, the range of the ParticleSystemSimulationSpace values.
            main.simulationSpace = (ParticleSystemSimulationSpace)Mathf.Clamp(profile.SimulationSpace, 0, 2);
            if (profile.MaxLifetime > 0f)
            {
                main.startLifetime = new ParticleSystem.MinMaxCurve(Mathf.Max(0.001f, profile.MinLifetime), Mathf.Max(0.001f, profile.MaxLifetime));
            }
            main.startSpeed = new ParticleSystem.MinMaxCurve(profile.MinSpeed, profile.MaxSpeed);
            if (profile.MaxSize > 0f)
            {
                main.startSize = new ParticleSystem.MinMaxCurve(Mathf.Max(0.001f, profile.MinSize), Mathf.Max(0.001f, profile.MaxSize));
            }
            ParticleSystem.EmissionModule emission = particles.emission;
            emission.enabled = profile.EmissionEnabled;
            // Negative rates clamp to 0 for both the time-based and the distance-based emission.
            emission.rateOverTime = new ParticleSystem.MinMaxCurve(Mathf.Max(0f, profile.MinRate), Mathf.Max(0f, profile.MaxRate));
            emission.rateOverDistance = new ParticleSystem.MinMaxCurve(Mathf.Max(0f, profile.MinDistanceRate), Mathf.Max(0f, profile.MaxDistanceRate));
            ParticleSystem.ShapeModule shape = particles.shape;
            shape.enabled = profile.ShapeEnabled;
            if (profile.ShapeEnabled)
            {
                shape.radius = Mathf.Max(0f, profile.ShapeRadius);
            }
            ParticleSystem.ColorOverLifetimeModule colorOverLifetime = particles.colorOverLifetime;
            // The gradient is rebuilt only when the source had color over lifetime enabled.
            // maxColor sits at both ends and minColor at 55%, with the stored alpha keys.
            if (colorOverLifetime.enabled)
            {
                colorOverLifetime.color = BuildGradient(minColor, maxColor, alphaKeys);
            }
            if (particleRenderer != null)
            {
                particleRenderer.enabled = true;
                particleRenderer.sortingLayerID = profile.SortingLayerId;
                particleRenderer.sortingOrder = profile.SortingOrder + sortingOffset;
                // Tinted effects set the material color to white and leave the tint to the start
                // colors. Other effects take ability.MaterialColor. The property checked is the
                // one the string table names.
                if (particleRenderer.sharedMaterial != null && particleRenderer.sharedMaterial.HasProperty(Localization.StringTable.StringAt116()))
                {
                    particleRenderer.sharedMaterial.color = !usesTint ? ability.MaterialColor : Color.white;
                }
            }
            if (!particles.isPlaying)
            {
                particles.Play();
            }
            // EmitBurst runs on every Apply but returns at once for non-burst effects.
            EmitBurst();
        }

        /// <summary>
        /// The first call after creation or Stop emits 36 particles and records the position. Later
        /// calls emit 26 each time the world position has moved at least √0.18, about 0.42 units,
        /// since the last burst. A move of 0.4 (0.16 squared) emits nothing; a move of 0.5 (0.25)
        /// emits.
        /// </summary>
        private void EmitBurst()
        {
            if (!isBurst)
            {
                return;
            }
            Vector3 position = particles.transform.position;
            if (!burstStarted)
            {
                lastBurstPosition = position;
                burstStarted = true;
                particles.Emit(36);
                return;
            }
            if ((position - lastBurstPosition).sqrMagnitude >= 0.18f)
            {
                particles.Emit(26);
                lastBurstPosition = position;
            }
        }

        public void Stop()
        {
            if (particles == null)
            {
                return;
            }
            // The Stop call is skipped when nothing is playing, emitting or alive. The object is
            // deactivated either way.
            if (particles.isPlaying || particles.isEmitting || particles.particleCount > 0)
            {
                particles.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
            }
            particles.gameObject.SetActive(false);
            burstStarted = false;
        }

        /// <summary>
        /// Prefers the max gradient and falls back to the min one. If neither has alpha keys, the
        /// default is a fade from 1 at birth to 0 at death.
        /// </summary>
        private static GradientAlphaKey[] GetAlphaKeys(ParticleSystem.MinMaxGradient color)
        {
            Gradient gradient = color.gradientMax ?? color.gradientMin;
            return gradient != null && gradient.alphaKeys != null && gradient.alphaKeys.Length > 0 ? gradient.alphaKeys : new GradientAlphaKey[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(0f, 1f) };
        }

        /// <summary>
        /// The fallback alpha keys match GetAlphaKeys, so a null or empty array still fades from 1
        /// to 0.
        /// </summary>
        private static Gradient BuildGradient(Color middle, Color edge, GradientAlphaKey[] keys)
        {
            Gradient gradient = new Gradient();
            gradient.SetKeys(new GradientColorKey[] { new GradientColorKey(edge, 0f), new GradientColorKey(middle, 0.55f), new GradientColorKey(edge, 1f) }, keys == null || keys.Length <= 0 ? new GradientAlphaKey[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(0f, 1f) } : keys);
            return gradient;
        }

        /// <summary>
        /// Carries over only the z rotation. Scale uses SafeDivide, so a reference axis near zero
        /// keeps the source's scale on that axis.
        /// </summary>
        private static void CopyRelativeTransform(Transform reference, Transform source, Transform target)
        {
            Vector3 referenceScale = reference.lossyScale;
            Vector3 sourceScale = source.lossyScale;
            target.localPosition = reference.InverseTransformPoint(source.position);
            target.localRotation = Quaternion.Euler(0f, 0f, Mathf.DeltaAngle(reference.eulerAngles.z, source.eulerAngles.z));
            target.localScale = new Vector3(SafeDivide(sourceScale.x, referenceScale.x), SafeDivide(sourceScale.y, referenceScale.y), SafeDivide(sourceScale.z, referenceScale.z));
        }

        private static float SafeDivide(float value, float divisor)
        {
            return Mathf.Abs(divisor) < 0.0001f ? value : value / divisor;
        }
    }
}
