// Stand-in for the Unity engine: renderers, cameras, text, colliders and sound, drawn on no screen.
// One plain mapping: a world unit is a pixel, and the view looks along +z.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 size;
	}

	public class Renderer : Component
	{
		const float CharacterWidth = 10;

		public Material material = new Material(Shader.Find("Diffuse"));

		// A box of localScale; with a TextMesh, as wide as its longest line of text.
		public Bounds bounds
		{
			get {
				Vector3 size = transform.localScale;
				TextMesh text = (TextMesh)GetComponent(typeof(TextMesh));
				if (text != null) {
					int longest = 0;
					foreach (string line in text.text.Split('\n'))
						longest = Math.Max(longest, line.Length);
					size.x = longest * CharacterWidth * size.x;
				}
				return new Bounds { size = size };
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		public Color color;

		public Material(Shader shader)
		{
			name = shader.name;
		}

		public void SetFloat(string propertyName, float value)
		{
			properties[propertyName] = value;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			properties[propertyName + " offset"] = offset;
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			properties[propertyName + " scale"] = scale;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Font : Object
	{
	}

	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f;

		// The first enabled camera of an active object.
		public static Camera main
		{
			get {
				foreach (GameObject go in Engine.ActiveObjects)
					if (go.camera != null && go.camera.enabled)
						return go.camera;
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(position, new Vector3(0, 0, 1));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public class Collider : Component
	{
	}

	public struct Ray
	{
		public Vector3 origin;

		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		// The nearest active object with a Collider whose box holds the ray's x and y.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (GameObject go in Engine.ActiveObjects) {
				Collider collider = (Collider)go.GetComponent(typeof(Collider));
				Vector3 position = go.transform.position;
				Vector3 scale = go.transform.localScale;
				if (collider != null && Math.Abs(ray.origin.x - position.x) <= scale.x / 2 && Math.Abs(ray.origin.y - position.y) <= scale.y / 2
					&& (hit.collider == null || position.z < hit.transform.position.z))
					hit.collider = collider;
			}
			return hit.collider != null;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		float end;

		public void Play()
		{
			if (clip != null)
				end = Time.time + clip.length;
		}

		public bool isPlaying { get { return Time.time < end; } }
	}
}
