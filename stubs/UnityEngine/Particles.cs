// Stand-in for UnityEngine (not the real engine): ParticleSystem with write-through modules, curves,
// gradients and a simple particle count (emitted particles live for their lifetime in Time.time).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace
    {
        Local = 0,
        World = 1,
        Custom = 2
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear = 0,
        StopEmitting = 1
    }

    public enum ParticleSystemRenderMode
    {
        Billboard = 0,
        Stretch = 1,
        HorizontalBillboard = 2,
        VerticalBillboard = 3,
        Mesh = 4,
        None = 5
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    public class Gradient
    {
        public Gradient()
        {
            colorKeys = new[] { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
            alphaKeys = new[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        }

        public GradientColorKey[] colorKeys { get; set; }

        public GradientAlphaKey[] alphaKeys { get; set; }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }
    }

    public class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        // Settings live in plain fields so a cloned system gets its own copy.
        private bool loopValue = true;
        private bool playOnAwakeValue = true;
        private ParticleSystemSimulationSpace simulationSpaceValue = ParticleSystemSimulationSpace.Local;
        private int maxParticlesValue = 1000;
        private MinMaxCurve startLifetimeValue = new MinMaxCurve(5f);
        private MinMaxCurve startSpeedValue = new MinMaxCurve(5f);
        private MinMaxCurve startSizeValue = new MinMaxCurve(1f);
        private MinMaxGradient startColorValue = new MinMaxGradient(Color.white);
        private bool emissionEnabled = true;
        private MinMaxCurve rateOverTimeValue = new MinMaxCurve(10f);
        private MinMaxCurve rateOverDistanceValue = new MinMaxCurve(0f);
        private bool shapeEnabled = true;
        private float shapeRadius = 1f;
        private bool colorOverLifetimeEnabled;
        private MinMaxGradient colorOverLifetimeValue = new MinMaxGradient(Color.white);
        private bool playing;
        private List<float> particleDeathTimes = new List<float>();

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        public ShapeModule shape
        {
            get { return new ShapeModule(this); }
        }

        public ColorOverLifetimeModule colorOverLifetime
        {
            get { return new ColorOverLifetimeModule(this); }
        }

        public bool isPlaying
        {
            get { return playing; }
        }

        public bool isEmitting
        {
            get { return playing && emissionEnabled; }
        }

        /// <summary>Emitted particles whose lifetime has not run out.</summary>
        public int particleCount
        {
            get
            {
                float now = Time.time;
                particleDeathTimes.RemoveAll(death => death <= now);
                return particleDeathTimes.Count;
            }
        }

        /// <summary>
        /// Play only sets the playing flag on this system and on every child, including inactive
        /// ones; nothing is emitted over time, so particleCount rises only through Emit, whereas
        /// Unity spawns particles from the emission rate while a system plays.
        /// </summary>
        public void Play()
        {
            foreach (ParticleSystem system in GetComponentsInChildren<ParticleSystem>(true))
            {
                system.playing = true;
            }
        }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            ParticleSystem[] systems = withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
            foreach (ParticleSystem system in systems)
            {
                system.playing = false;
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear)
                {
                    system.particleDeathTimes.Clear();
                }
            }
        }

        public void Emit(int count)
        {
            for (int index = 0; index < count; index++)
            {
                AddParticle(startLifetimeValue.Sample());
            }
        }

        /// <summary>
        /// Only startLifetime is taken from the parameters; position, velocity, startColor and
        /// startSize are ignored, unlike Unity, which applies them to the particles it emits.
        /// </summary>
        public void Emit(EmitParams emitParams, int count)
        {
            for (int index = 0; index < count; index++)
            {
                AddParticle(emitParams.HasLifetime ? emitParams.startLifetime : startLifetimeValue.Sample());
            }
        }

        private void AddParticle(float lifetime)
        {
            if (particleCount >= maxParticlesValue)
            {
                return;
            }
            particleDeathTimes.Add(Time.time + lifetime);
        }

        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool loop
            {
                get { return system.loopValue; }
                set { system.loopValue = value; }
            }

            public bool playOnAwake
            {
                get { return system.playOnAwakeValue; }
                set { system.playOnAwakeValue = value; }
            }

            public ParticleSystemSimulationSpace simulationSpace
            {
                get { return system.simulationSpaceValue; }
                set { system.simulationSpaceValue = value; }
            }

            public int maxParticles
            {
                get { return system.maxParticlesValue; }
                set { system.maxParticlesValue = value; }
            }

            public MinMaxCurve startLifetime
            {
                get { return system.startLifetimeValue; }
                set { system.startLifetimeValue = value; }
            }

            public MinMaxCurve startSpeed
            {
                get { return system.startSpeedValue; }
                set { system.startSpeedValue = value; }
            }

            public MinMaxCurve startSize
            {
                get { return system.startSizeValue; }
                set { system.startSizeValue = value; }
            }

            public MinMaxGradient startColor
            {
                get { return system.startColorValue; }
                set { system.startColorValue = value; }
            }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool enabled
            {
                get { return system.emissionEnabled; }
                set { system.emissionEnabled = value; }
            }

            public MinMaxCurve rateOverTime
            {
                get { return system.rateOverTimeValue; }
                set { system.rateOverTimeValue = value; }
            }

            public MinMaxCurve rateOverDistance
            {
                get { return system.rateOverDistanceValue; }
                set { system.rateOverDistanceValue = value; }
            }
        }

        public struct ShapeModule
        {
            private readonly ParticleSystem system;

            internal ShapeModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool enabled
            {
                get { return system.shapeEnabled; }
                set { system.shapeEnabled = value; }
            }

            public float radius
            {
                get { return system.shapeRadius; }
                set { system.shapeRadius = value; }
            }
        }

        public struct ColorOverLifetimeModule
        {
            private readonly ParticleSystem system;

            internal ColorOverLifetimeModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool enabled
            {
                get { return system.colorOverLifetimeEnabled; }
                set { system.colorOverLifetimeEnabled = value; }
            }

            public MinMaxGradient color
            {
                get { return system.colorOverLifetimeValue; }
                set { system.colorOverLifetimeValue = value; }
            }
        }

        /// <summary>A constant, or two constants to pick between; constant is the same value as constantMax.</summary>
        public struct MinMaxCurve
        {
            private bool twoConstants;

            public MinMaxCurve(float constant)
            {
                twoConstants = false;
                constantMin = 0f;
                constantMax = constant;
            }

            public MinMaxCurve(float min, float max)
            {
                twoConstants = true;
                constantMin = min;
                constantMax = max;
            }

            public float constantMin { get; set; }

            public float constantMax { get; set; }

            internal float Sample()
            {
                return twoConstants ? Random.Range(constantMin, constantMax) : constantMax;
            }
        }

        /// <summary>A colour, two colours or gradients; color is colorMax and gradient is gradientMax.</summary>
        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color)
                : this()
            {
                colorMin = Color.black;
                colorMax = color;
            }

            public MinMaxGradient(Color min, Color max)
                : this()
            {
                colorMin = min;
                colorMax = max;
            }

            public MinMaxGradient(Gradient gradient)
                : this()
            {
                gradientMax = gradient;
            }

            public Color colorMin { get; set; }

            public Color colorMax { get; set; }

            public Gradient gradientMin { get; set; }

            public Gradient gradientMax { get; set; }

            public static implicit operator MinMaxGradient(Gradient gradient)
            {
                return new MinMaxGradient(gradient);
            }
        }

        /// <summary>Per-emit overrides; fields not set fall back to the system's settings.</summary>
        public struct EmitParams
        {
            private float lifetime;

            public Vector3 position { get; set; }

            public Vector3 velocity { get; set; }

            public Color32 startColor { get; set; }

            public float startSize { get; set; }

            public float startLifetime
            {
                get { return lifetime; }
                set
                {
                    lifetime = value;
                    HasLifetime = true;
                }
            }

            internal bool HasLifetime { get; private set; }
        }
    }
}
