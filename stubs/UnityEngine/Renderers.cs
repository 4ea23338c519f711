// Stand-in for the Unity engine, not Unity's own code: renderers, text and sound. Nothing is drawn
// and nothing sounds; they hold the state the game sets.
namespace UnityEngine
{
    /// <summary>A blank placeholder image with a name.</summary>
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;

        public override string ToString() { return color.ToString(); }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public float startWidth = 1, endWidth = 1;

        public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }

        internal override Component Copy()
        {
            var copy = (LineRenderer)base.Copy();
            copy.positions = (Vector3[])positions.Clone();
            return copy;
        }
    }

    /// <summary>Text on the screen; its transform's position is in viewport space.</summary>
    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        public Vector2 pixelOffset;
        public Material material = new Material();

        internal override Component Copy()
        {
            var copy = (GUIText)base.Copy();
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    /// <summary>Counts how often it was played.</summary>
    public class AudioSource : Behaviour
    {
        public int plays;

        public void Play() { plays++; }
    }
}
