// Stand-in for the game engine (the engine is not here): textures, sprites, renderers and the camera.
// Nothing is drawn; the host prints what the renderers hold.
using System.Linq;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        // 100 pixels to a unit.
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / 100, rect.height / 100, 0));

        /// <summary>
        /// The pivot argument is ignored, so a sprite's bounds are always centred on the origin,
        /// whereas Unity offsets them by the pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture.name };
        }
    }

    public class Material
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Behaviour
    {
        public Material material { get; } = new Material();

        // A sprite's size times the object's scale, around the object's position.
        public Bounds bounds => new Bounds(transform.position,
            this is SpriteRenderer s && s.sprite != null ? Vector3.Scale(s.sprite.bounds.size, transform.lossyScale) : Vector3.zero);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        public readonly Vector3[] positions = new Vector3[2];
        public float startWidth, endWidth;
        public Color startColor, endColor;

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class TrailRenderer : Renderer
    {
        public float startWidth { get; set; }
        public float endWidth { get; set; }
        public float time { get; set; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;

        /// <summary>
        /// Unity returns the first enabled camera tagged MainCamera; this stub takes the first
        /// Camera found and checks no tag.
        /// </summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();
    }
}
