// Stand-in for the Unity engine (UnityEngine): materials, renderers, particles, lights and sprites, as plain data.
// A renderer's `materials` are its own copies, made on first read, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags { DontSave = 52 }
    public enum MotionVectorGenerationMode { Camera, Object }
    public enum LineAlignment { View }
    public enum LightRenderMode { Auto }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly HashSet<string> keywords = new HashSet<string>();

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            floats = new Dictionary<string, float>(source.floats);
            keywords = new HashSet<string>(source.keywords);
        }

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0f;
        public void DisableKeyword(string keyword) => keywords.Remove(keyword);
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = { new Material() };
        [NonSerialized] bool ownMaterials;
        public bool enabled = true, receiveShadows = true, allowOcclusionWhenDynamic;
        public MotionVectorGenerationMode motionVectorGenerationMode;
        public int rendererPriority;
        public float shadowBias;

        public Material[] materials
        {
            get
            {
                if (!ownMaterials)
                    sharedMaterials = Array.ConvertAll(sharedMaterials, m => new Material(m));
                ownMaterials = true;
                return sharedMaterials;
            }
            set
            {
                sharedMaterials = value;
                ownMaterials = false;
            }
        }

        public Material material
        {
            get => materials[0];
            set => materials = new[] { value };
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer
    {
        public Material trailMaterial;
    }

    public class TrailRenderer : Renderer
    {
        public bool autodestruct = true, emitting;
        public float time = 5f, startWidth = 1f, endWidth = 1f, minVertexDistance;
        public Color startColor = Color.white, endColor = Color.white;
        public LineAlignment alignment;
    }

    public class ParticleSystem : Component
    {
        public bool loop;
        public Color startColor = Color.white;
        public float time, startLifetime = 5f, startSize = 1f;
        public int maxParticles = 1000;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float range = 10f;
        public LightRenderMode renderMode;
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // Reads the size from a PNG's header; the pixels are not decoded.
        public bool LoadImage(byte[] data)
        {
            // Data that is not a PNG, JPG included, gives false here, unlike Unity, which also
            // loads JPG data.
            if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
                return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        /// <summary>
        /// The pivot argument is ignored and not kept, unlike Unity, which stores it on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public class Rigidbody : Component { }

    public class Collision
    {
        public Transform transform;
    }
}
