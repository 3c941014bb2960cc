// Stand-in for Unity: objects, game objects, components, transforms, behaviours, messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type[] types;
		public RequireComponent(Type type) { types = new[] { type }; }
		public RequireComponent(Type type, Type type2) { types = new[] { type, type2 }; }
	}

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// a destroyed object compares equal to null and is false as a bool, as in Unity
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var map = new Dictionary<object, object>();
			GameObject copy = Clone(source, map);
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					((Component)pair.Value).CopyFrom((Component)pair.Key, v => CopyValue(v, map));
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.activeSelf(true);
			if (!Engine.building) Engine.AwakeTree(copy, true);
			return original is Component ? map[original] as Object : copy;
		}

		static GameObject Clone(GameObject source, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf(source.active);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.AddComponentInternal(c.GetType(), false);
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = Clone(child.gameObject, map);
				childCopy.transform.SetParent(copy.transform);
			}
			return copy;
		}

		// references inside the copied hierarchy point at the copies; arrays are copied
		internal static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value is Object)
			{
				object copy;
				return map.TryGetValue(value, out copy) ? copy : value;
			}
			var array = value as Array;
			if (array == null) return value;
			Array result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
			for (int i = 0; i < array.Length; i++) result.SetValue(CopyValue(array.GetValue(i), map), i);
			return result;
		}

		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.pendingDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			foreach (GameObject each in go.Tree()) each.kept = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
				if (go.active)
				{
					Component c = go.GetComponent(type);
					if (c != null) return c;
				}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		bool isActive = true;
		internal bool asset, kept;
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool active
		{
			get { return isActive; }
			set
			{
				activeSelf(value);
				if (value && !Engine.building) Engine.AwakeTree(this, false);
			}
		}

		internal void activeSelf(bool value)
		{
			if (isActive && !value) Engine.coroutines.ForEach(c => c.done |= c.owner.go == this);
			isActive = value;
		}

		public void SetActiveRecursively(bool state)
		{
			List<GameObject> tree = Tree();
			foreach (GameObject go in tree) go.activeSelf(state);
			if (state && !Engine.building) Engine.AwakeTree(this, true);
		}

		internal List<GameObject> Tree()
		{
			var tree = new List<GameObject> { this };
			for (int i = 0; i < tree.Count; i++)
				foreach (Transform child in tree[i].transform.children) tree.Add(child.gameObject);
			return tree;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(go => go.isActive && go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(go => go.isActive && go.tag == tag);
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => !c.destroyed && type.IsInstanceOfType(c));
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			return components.Find(c => !c.destroyed && c.GetType().Name == type);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => !c.destroyed && c is T).ConvertAll(c => (T)c).ToArray();
		}

		// the object, then its children level by level: active objects only
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			foreach (GameObject go in Tree())
				if (go.isActive) found.AddRange(go.GetComponents<T>());
			return found.ToArray();
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public Component AddComponent(Type componentType) { return AddComponentInternal(componentType, true); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type type = Engine.FindType(className);
			if (type == null)
			{
				Debug.LogError("AddComponent: class '" + className + "' not found");
				return null;
			}
			return AddComponent(type);
		}

		internal Component AddComponentInternal(Type type, bool awake)
		{
			if (awake)
				foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
					foreach (Type requiredType in required.types)
						if (GetComponent(requiredType) == null) AddComponentInternal(requiredType, true);
			ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			var c = (Component)(constructor != null ? constructor.Invoke(null) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type));
			c.go = this;
			components.Add(c);
			if (type.Assembly != typeof(Object).Assembly) Engine.SerializedDefaults(c);
			if (awake && isActive && !asset && !Engine.building) Engine.Awake(c);
			return c;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public void SendMessage(string methodName) { Engine.Send(this, methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value, options); }

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in Tree())
				if (go.isActive) received |= Engine.Send(go, methodName, null, SendMessageOptions.DontRequireReceiver);
			if (!received && options == SendMessageOptions.RequireReceiver) Engine.NoReceiver(this, methodName);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= Engine.Send(t.gameObject, methodName, null, SendMessageOptions.DontRequireReceiver);
			if (!received && options == SendMessageOptions.RequireReceiver) Engine.NoReceiver(this, methodName);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go == null ? null : go.name; } set { go.name = value; } }

		public Renderer renderer { get { return go.renderer; } }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public GUIText guiText { get { return go.guiText; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { go.SendMessageUpwards(methodName, options); }

		// the engine's own components copy all their fields; scripts copy what Unity serializes
		internal virtual void CopyFrom(Component source, Func<object, object> map)
		{
			bool engineType = GetType().Assembly == typeof(Object).Assembly;
			for (Type t = GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (engineType || Engine.Serialized(f)) f.SetValue(this, map(f.GetValue(source)));
			if (this is Behaviour) ((Behaviour)this).disabled = ((Behaviour)source).disabled;
		}

		// what the engine's own components do when their object wakes
		internal virtual void OnAwake() { }
	}

	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		Vector3 lossyScale { get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); } }

		// the world position, rotation and scale are kept, as in Unity
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				SetParent(value);
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = value == null ? Vector3.one : value.lossyScale;
				localScl = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPos + localRot * Vector3.Scale(localScl, p);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRot) * (inParent - localPos);
			return new Vector3(v.x / localScl.x, v.y / localScl.y, v.z / localScl.z);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public void Rotate(Vector3 eulerAngles) { localRot = localRot * Quaternion.Euler(eulerAngles); }
	}

	public class Behaviour : Component
	{
		internal bool disabled;
		public bool enabled { get { return !disabled; } set { disabled = !value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = Engine.FindMethod(GetType(), methodName);
			if (method == null || method.ReturnType != typeof(IEnumerator))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			var routine = (IEnumerator)Engine.Invoke(this, method, value);
			return routine == null ? null : Engine.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.coroutines.ForEach(c => c.done |= c.owner == (object)this && c.name == methodName);
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal int resumeFrame;
		internal float resumeTime;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
