// Stand-in for UnityEngine (not the real engine): renderers, text meshes, colliders, the camera and
// rendering assets (textures, sprites, materials, shaders, fonts). Nothing is drawn; values are stored.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum TextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1,
        Mirror = 2,
        MirrorOnce = 3
    }

    public enum TextureFormat
    {
        ARGB32 = 5,
        RGB24 = 3,
        RGBA32 = 4
    }

    public enum LineAlignment
    {
        View = 0,
        TransformZ = 1
    }

    public enum LineTextureMode
    {
        Stretch = 0,
        Tile = 1,
        DistributePerSegment = 2,
        RepeatPerSegment = 3
    }

    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    /// <summary>Holds its keys only; no evaluation.</summary>
    public class AnimationCurve
    {
        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys ?? new Keyframe[0];
        }

        public Keyframe[] keys { get; set; }
    }

    public class Renderer : Component
    {
        private Material[] materials = new Material[0];

        public Renderer()
        {
            enabled = true;
        }

        public bool enabled { get; set; }

        public int sortingLayerID { get; set; }

        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set
            {
                if (materials.Length == 0)
                {
                    materials = new Material[1];
                }
                materials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])materials.Clone(); }
            set
            {
                materials = value == null ? new Material[0] : (Material[])value.Clone();
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public SpriteRenderer()
        {
            color = Color.white;
        }

        public Sprite sprite { get; set; }

        public Color color { get; set; }

        public bool flipX { get; set; }

        public bool flipY { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] points = new Vector3[0];

        public LineRenderer()
        {
            useWorldSpace = true;
            widthCurve = new AnimationCurve(new Keyframe(0f, 1f));
            widthMultiplier = 1f;
            startColor = Color.white;
            endColor = Color.white;
            startWidth = 1f;
            endWidth = 1f;
        }

        public bool useWorldSpace { get; set; }

        public bool loop { get; set; }

        public AnimationCurve widthCurve { get; set; }

        public float widthMultiplier { get; set; }

        public int numCornerVertices { get; set; }

        public int numCapVertices { get; set; }

        public LineAlignment alignment { get; set; }

        public LineTextureMode textureMode { get; set; }

        public Color startColor { get; set; }

        public Color endColor { get; set; }

        /// <summary>
        /// startWidth and endWidth are stored apart from widthCurve, so setting them leaves the
        /// curve unchanged, whereas in Unity they read and write the two ends of widthCurve.
        /// </summary>
        public float startWidth { get; set; }

        public float endWidth { get; set; }

        /// <summary>Resizing keeps the existing points; new ones are zero.</summary>
        public int positionCount
        {
            get { return points.Length; }
            set { Array.Resize(ref points, Math.Max(0, value)); }
        }

        /// <summary>Copies up to the array's length; returns the number copied.</summary>
        public int GetPositions(Vector3[] positions)
        {
            int count = Math.Min(positions.Length, points.Length);
            Array.Copy(points, positions, count);
            return count;
        }

        /// <summary>Sets the first positionCount points from the array.</summary>
        public void SetPositions(Vector3[] positions)
        {
            int count = Math.Min(positions.Length, points.Length);
            Array.Copy(positions, points, count);
        }
    }

    public class TextMesh : Component
    {
        public TextMesh()
        {
            characterSize = 1f;
            richText = true;
            color = Color.white;
            anchor = TextAnchor.UpperLeft;
            alignment = TextAlignment.Left;
        }

        public string text { get; set; }

        public TextAnchor anchor { get; set; }

        public TextAlignment alignment { get; set; }

        public float characterSize { get; set; }

        public int fontSize { get; set; }

        public bool richText { get; set; }

        public Color color { get; set; }

        public Font font { get; set; }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public BoxCollider2D()
        {
            size = Vector2.one;
        }

        public Vector2 size { get; set; }
    }

    /// <summary>Always projects orthographically onto a Screen.width x Screen.height screen.</summary>
    public class Camera : Behaviour
    {
        public Camera()
        {
            // New cameras start orthographic in this stub, while a camera Unity creates uses a
            // perspective projection by default.
            orthographic = true;
            orthographicSize = 5f;
        }

        public bool orthographic { get; set; }

        public float orthographicSize { get; set; }

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in ObjectRegistry.OfType<Camera>())
                {
                    if (camera.enabled && camera.gameObject.activeInHierarchy && camera.gameObject.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>Pixels from the bottom-left corner; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // The orthographic flag is never read, so a camera set to perspective still maps
            // points this way, unlike Unity, which divides by depth for a perspective camera.
            Transform own = transform;
            Vector3 local = Quaternion.Inverse(own.rotation) * (position - own.position);
            float halfHeight = orthographicSize;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            float x = (local.x / halfWidth + 1f) * 0.5f * Screen.width;
            float y = (local.y / halfHeight + 1f) * 0.5f * Screen.height;
            return new Vector3(x, y, local.z);
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }

        public virtual int height { get; protected set; }

        public FilterMode filterMode { get; set; }

        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        private Color[] pixels;
        private bool readable = true;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            name = string.Empty;
            filterMode = FilterMode.Bilinear;
            // The textureFormat and mipChain arguments are ignored and every pixel is kept as a
            // Color, while Unity creates the texture in the given format and, when asked, with a
            // mip chain.
            pixels = new Color[width * height];
        }

        public bool isReadable
        {
            get { return readable; }
        }

        public void SetPixels(Color[] colors)
        {
            CheckReadable();
            if (colors == null || colors.Length != pixels.Length)
            {
                throw new ArgumentException("SetPixels called with an array of the wrong size.");
            }
            Array.Copy(colors, pixels, pixels.Length);
        }

        /// <summary>Bilinear sample between pixel centres at normalized u, v (clamped to the edges).</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            CheckReadable();
            float fx = Mathf.Clamp01(u) * width - 0.5f;
            float fy = Mathf.Clamp01(v) * height - 0.5f;
            int x0 = Mathf.FloorToInt(fx);
            int y0 = Mathf.FloorToInt(fy);
            float tx = fx - x0;
            float ty = fy - y0;
            Color bottom = Color.Lerp(Clamped(x0, y0), Clamped(x0 + 1, y0), tx);
            Color top = Color.Lerp(Clamped(x0, y0 + 1), Clamped(x0 + 1, y0 + 1), tx);
            return Color.Lerp(bottom, top, ty);
        }

        public void Apply()
        {
            Apply(true, false);
        }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
        {
            CheckReadable();
            if (makeNoLongerReadable)
            {
                readable = false;
            }
        }

        private Color Clamped(int x, int y)
        {
            return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        }

        private void CheckReadable()
        {
            if (!readable)
            {
                throw new UnityException("Texture '" + name + "' is not readable.");
            }
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message)
            : base(message)
        {
        }
    }

    public sealed class Sprite : Object
    {
        private Sprite()
        {
            name = string.Empty;
        }

        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        public Rect textureRect { get; private set; }

        /// <summary>In pixels from the rect's bottom-left corner.</summary>
        public Vector2 pivot { get; private set; }

        public float pixelsPerUnit { get; private set; }

        /// <summary>Pivot is normalized (0..1) here, as the engine takes it.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            sprite.textureRect = rect;
            sprite.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            sprite.pixelsPerUnit = pixelsPerUnit;
            return sprite;
        }
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

        private Shader(string name)
        {
            this.name = name;
        }

        /// <summary>Any non-empty name gives a shader with "_Color" and "_MainTex".</summary>
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            Shader shader;
            if (!found.TryGetValue(name, out shader) || shader == null)
            {
                // A name Unity has no shader for still gives a new shader here, and it is cached,
                // whereas Unity's Shader.Find returns null for a shader it cannot find.
                shader = new Shader(name);
                found[name] = shader;
            }
            return shader;
        }

        internal static void ClearCache()
        {
            found.Clear();
        }

        internal static IEnumerable<string> PropertyNames
        {
            get { return new[] { "_Color", "_MainTex" }; }
        }
    }

    public class Material : Object
    {
        private readonly HashSet<string> declared = new HashSet<string>();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = string.Empty;
            renderQueue = 2000;
            if (shader != null)
            {
                // Every material with a shader declares the same two properties whatever the
                // shader is, so HasProperty does not depend on the shader, unlike Unity, where it
                // reflects the properties that shader declares.
                foreach (string property in Shader.PropertyNames)
                {
                    declared.Add(property);
                }
                values["_Color"] = Color.white;
            }
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            declared.UnionWith(source.declared);
            foreach (KeyValuePair<string, object> pair in source.values)
            {
                values[pair.Key] = pair.Value;
            }
        }

        public Shader shader { get; set; }

        public int renderQueue { get; set; }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public bool HasProperty(string name)
        {
            return name != null && declared.Contains(name);
        }

        public void SetColor(string name, Color value)
        {
            values[name] = value;
        }

        public Color GetColor(string name)
        {
            object value;
            return values.TryGetValue(name, out value) && value is Color ? (Color)value : default(Color);
        }

        public void SetTexture(string name, Texture value)
        {
            values[name] = value;
        }
    }

    public sealed class Font : Object
    {
        public Font()
        {
            name = string.Empty;
        }

        public Material material { get; set; }
    }
}
