// Stand-in for Unity's built-in components and assets (renderers, materials, physics, animation, audio,
// camera, screen, sprites): plain state that the scripts set and read. Nothing is drawn, simulated or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material() { }

		public Material(Material source) { color = source.color; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public int sortingOrder;
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		List<Vector3> positions = new List<Vector3>();

		public void SetVertexCount(int count)
		{
			while (positions.Count < count)
				positions.Add(new Vector3());
			positions.RemoveRange(count, positions.Count - count);
		}

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }

		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;

		public void AddForce(Vector3 force) { velocity = velocity + force; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
	}

	public class BoxCollider : Collider
	{
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>There is no sound device: nothing is played.</summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		/// <summary>There is no renderer: one world unit is one pixel from the screen's bottom left.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class Sprite : Object
	{
	}
}
