// Stand-in for the Unity engine's built-in components and assets (a host program these machines
// lack): camera, renderers, text, sound, animator and particles, plainly. Nothing is drawn; what
// a player would hear or see happen is printed.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic camera looking along its forward axis.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Color backgroundColor = Color.black;

		public static Camera main =>
			Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float UnitsPerPixel => 2f * orthographicSize / Screen.height;

		public Ray ScreenPointToRay(Vector3 point)
		{
			var offset = new Vector3((point.x - Screen.width / 2f) * UnitsPerPixel, (point.y - Screen.height / 2f) * UnitsPerPixel, 0f);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * new Vector3(0f, 0f, 1f));
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
			return new Vector3(local.x / UnitsPerPixel + Screen.width / 2f, local.y / UnitsPerPixel + Screen.height / 2f, local.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		/// <summary>The unit square of the sprite, placed by the transform.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 a = transform.TransformPoint(new Vector3(-0.5f, -0.5f, 0f)), b = transform.TransformPoint(new Vector3(0.5f, 0.5f, 0f));
				return new Bounds(Vector3.Min(a, b), Vector3.Max(a, b));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>Blank placeholder art: a sprite is its name, and the folder it was loaded from.</summary>
	public class Sprite : Object
	{
		public readonly string folder;
		public Sprite(string name, string folder = null) { this.name = name; this.folder = folder; }
		public override string ToString() => folder == null ? name : folder + "/" + name;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() => Console.WriteLine("sound: " + (clip != null ? clip.name : "(none)"));
	}

	/// <summary>No animation plays: the sprite stays as it is.</summary>
	public class Animator : Behaviour
	{
		public void SetTrigger(string name) { }
	}

	public class ParticleSystem : Component
	{
		public void Play() => Console.WriteLine("particles: " + name + " at " + transform.position);
	}
}
