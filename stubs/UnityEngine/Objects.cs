// A plain stand-in for Unity's engine API, not the engine: objects, their components and the level that holds them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		bool destroyed;
		static readonly List<(Object target, float time)> pending = new List<(Object, float)>();

		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		// Clones a GameObject with its components into the running level.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			foreach (Component c in source.GetComponents<Component>().Where(c => !(c is Transform)))
				copy.Add(c.CopyTo(copy));
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// The object goes at the end of the frame in which t seconds of game time have passed.
		public static void Destroy(Object obj, float t = 0) => pending.Add((obj, Time.time + t));

		// The host's hook: called at the end of each frame, after Time.time has moved on.
		public static void DestroyDue()
		{
			foreach (var due in pending.FindAll(p => p.time <= Time.time))
			{
				pending.Remove(due);
				due.target.Remove();
			}
		}

		internal virtual void Remove() => destroyed = true;
	}

	public class GameObject : Object
	{
		// The objects of the running level, in the order made; the host runs their behaviours.
		public static readonly List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T { gameObject = this });

		internal Component Add(Component c)
		{
			components.Add(c);
			return c;
		}

		// Calls the named method on every behaviour of the object, with the value as its argument where one is given.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				b.Call(methodName, value == null ? new object[0] : new[] { value });
		}

		internal override void Remove()
		{
			base.Remove();
			scene.Remove(this);
			transform.parent = null;
			for (int i = transform.childCount - 1; i >= 0; i--)
				transform.GetChild(i).gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// The host's hook: runs the script's message of that name, as the engine does, where the script has one.
		public void Call(string methodName, params object[] args) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	// Places are kept relative to the parent, so a child moves and turns with it; scale stays out of that.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;

		// Setting the parent keeps the world place.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		// Both act in the object's own space, as Unity's do by default.
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
	}
}
