// Stand-in for the game engine's cameras, animation, sprites, text and sound (the engine is not
// here): no renderer and no audio device, so these keep the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5;

		/// <summary>Orthographic: the ray starts at the camera moved by the point's offset from the screen's centre and points along +z.</summary>
		public Ray ScreenPointToRay(Vector3 point)
		{
			var unit = orthographicSize * 2 / Screen.height;
			var offset = new Vector3((point.x - Screen.width / 2f) * unit, (point.y - Screen.height / 2f) * unit, 0);
			return new Ray { origin = transform.position + offset, direction = new Vector3(0, 0, 1) };
		}
	}

	public class Animator : Component
	{
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
		internal override void Copied() => bools = new Dictionary<string, bool>(bools);
	}

	public class Sprite
	{
		public Bounds bounds;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public bool enabled = true;
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class MeshRenderer : Component { }

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound " + name);
		}

		public void Stop() => isPlaying = false;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
