// Stand-in for the Unity engine's built-in components (colliders, Rigidbody, Renderer, Animator,
// Animation, AudioSource, GUITexture), Sprite, and the UI's Image and Text. Nothing is drawn or
// heard: they keep what is set, and Engine's trigger pass reads the colliders.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>Overlaps are tested on spheres of this radius around the object's position.</summary>
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	/// <summary>Not simulated: position moves the transform; velocity, forces and gravity are kept.</summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true;

		public Vector3 velocity;

		internal Vector3 force;

		internal Vector3 torque;

		public Vector3 position
		{
			get => this.transform.position;
			set => this.transform.position = value;
		}

		public void AddForce(float x, float y, float z)
		{
			this.force += new Vector3(x, y, z);
		}

		public void AddRelativeTorque(float x, float y, float z)
		{
			this.torque += new Vector3(x, y, z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	/// <summary>Keeps the clip last played.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;

		public string clip { get; private set; }

		public void Play(string stateName)
		{
			this.clip = stateName;
		}
	}

	public class Animation : Behaviour
	{
	}

	/// <summary>Keeps that it played, and says so on the console.</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			this.isPlaying = true;
			Console.WriteLine("[sound] " + this.gameObject.name);
		}
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Sprite : Object
	{
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);

		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
