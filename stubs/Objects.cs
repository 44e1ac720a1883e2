// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform. Objects live in the running scene kept by Engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool gone => false;

		/// <summary>Copies the object, its components' fields and its children; Awake runs at once.</summary>
		public static GameObject Instantiate(GameObject original) => Engine.Clone(original, null, null);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(GameObject obj)
		{
			if (obj != null)
			{
				Engine.doomed.Add(obj);
			}
		}

		/// <summary>A destroyed object equals null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.gone;
			bool bNull = (object)b == null || b.gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => this == other as Object;

		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Gives only the name in this stub, unlike Unity, which adds the object's type in
		/// parentheses.
		/// </summary>
		public override string ToString() => this.name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		internal bool destroyed;

		public Transform transform { get; private set; }

		/// <summary>A new object joins the running scene, or the scene being built.</summary>
		public GameObject(string name)
		{
			this.name = name;
			this.transform = new Transform();
			this.transform.gameObject = this;
			this.components.Add(this.transform);
			Engine.scene.Add(this);
		}

		internal override bool gone => this.destroyed;

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy => this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);

		public GameObject gameObject => this;

		public void SetActive(bool value)
		{
			this.activeSelf = value;
			if (value)
			{
				Engine.Wake(this);
			}
		}

		public bool CompareTag(string tag) => this.tag == tag;

		/// <summary>Finds a component of type T or of a subclass.</summary>
		public T GetComponent<T>() where T : Component => this.components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() where T : Component => this.components.OfType<T>().ToArray();

		/// <summary>A RectTransform takes the place of the Transform.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			this.Attach(component);
			Engine.Wake(this);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			if (component is Transform t)
			{
				t.Adopt(this.transform);
				this.components[0] = t;
				this.transform = t;
			}
			else
			{
				this.components.Add(component);
			}
		}

		/// <summary>The first active object of the running scene with that name, or null.</summary>
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy && !g.gone);

		/// <summary>
		/// A tag that no object uses gives an empty array in this stub, unlike Unity, which throws
		/// when the tag is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy && !g.gone).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal bool awoken;

		internal bool started;

		internal override bool gone => this.gameObject == null;

		public Transform transform => this.gameObject.transform;

		public T GetComponent<T>() where T : Component => this.gameObject.GetComponent<T>();

		public bool CompareTag(string tag) => this.gameObject.CompareTag(tag);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: setting it runs nothing, unlike Unity, where turning a
		/// script on or off calls its OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	/// <summary>Engine calls its Awake, Start, Update, OnTriggerEnter and OnTriggerExit.</summary>
	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = Vector3.one;

		Transform parentTransform;

		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => this.parentTransform;
			// Only world position and rotation are kept in this stub; localScale stays as it was,
			// unlike Unity, which keeps the world scale too.
			set
			{
				Vector3 p = this.position;
				Quaternion r = this.rotation;
				this.parentTransform?.children.Remove(this);
				this.parentTransform = value;
				value?.children.Add(this);
				this.position = p;
				this.rotation = r;
			}
		}

		internal void Adopt(Transform old)
		{
			this.localPosition = old.localPosition;
			this.localRotation = old.localRotation;
			this.localScale = old.localScale;
			this.parentTransform = old.parentTransform;
			this.children.AddRange(old.children);
			this.children.ForEach(c => c.parentTransform = this);
			if (this.parentTransform != null)
			{
				this.parentTransform.children[this.parentTransform.children.IndexOf(old)] = this;
			}
		}

		Vector3 TransformPoint(Vector3 local)
		{
			Vector3 p = this.localRotation * Vector3.Scale(this.localScale, local) + this.localPosition;
			return this.parentTransform == null ? p : this.parentTransform.TransformPoint(p);
		}

		Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 p = this.parentTransform == null ? world : this.parentTransform.InverseTransformPoint(world);
			p = Quaternion.Inverse(this.localRotation) * (p - this.localPosition);
			return new Vector3(p.x / this.localScale.x, p.y / this.localScale.y, p.z / this.localScale.z);
		}

		public Vector3 position
		{
			get => this.parentTransform == null ? this.localPosition : this.parentTransform.TransformPoint(this.localPosition);
			set => this.localPosition = this.parentTransform == null ? value : this.parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => this.parentTransform == null ? this.localRotation : this.parentTransform.rotation * this.localRotation;
			set => this.localRotation = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value;
		}

		public Vector3 forward => this.rotation * Vector3.forward;

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			this.position += this.rotation * translation;
		}

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(Vector3 eulers)
		{
			this.localRotation = this.localRotation * Quaternion.Euler(eulers);
		}

		public void LookAt(Vector3 worldPosition)
		{
			if ((worldPosition - this.position).sqrMagnitude > 0f)
			{
				this.rotation = Quaternion.LookRotation(worldPosition - this.position, Vector3.up);
			}
		}

		public void LookAt(Transform target) => this.LookAt(target.position);

		/// <summary>A direct child by name, or null.</summary>
		public Transform Find(string name) => this.children.FirstOrDefault(c => c.gameObject.name == name);

		/// <summary>
		/// Looks only at direct children by exact name, so a path such as a/b finds nothing in this
		/// stub, unlike Unity, which follows the path.
		/// </summary>
		public Transform FindChild(string name) => this.Find(name);
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get => new Vector2(this.localPosition.x, this.localPosition.y);
			set => this.localPosition = new Vector3(value.x, value.y, this.localPosition.z);
		}
	}
}
