// Stand-in for the Unity engine's built-in components and assets: plain data, nothing is drawn, no
// physics, no audio device (a sound that plays is printed).
using System.Globalization;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void Play()
		{
			Host.Log("sound " + gameObject.name + " volume " + volume.ToString(CultureInfo.InvariantCulture));
		}
	}
}
