// Stand-in for the Unity engine (UnityEngine): scene objects, components and behaviours.
// Plain code written from this project's scripts; Host.cs runs the player loop that drives them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// false for null and for what was destroyed, as Unity's objects test
		public static implicit operator bool(Object obj)
		{
			return obj is not null && !obj.destroyed;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) {
				go.Remove();
			} else if (obj is Component c && !c.destroyed) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).keep = true;
		}

		// Clones the object with its components' field values and its children, named name + "(Clone)";
		// Awake runs on the clone once it is whole (or once the level being built is).
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Host.holdAwake++;
			GameObject clone = source.Clone();
			Host.holdAwake--;
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (Host.holdAwake == 0) {
				Host.Wake(clone);
			}
			return original is Component ? clone.GetComponent(original.GetType()) : clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, asset;
		bool _active = true;

		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		internal bool activeInHierarchy {
			get { return _active && !destroyed && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); }
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (Host.holdAwake == 0) {
				Host.Wake(this);
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) {
					return c;
				}
			}
			return null;
		}

		// active objects of the scene only, as Unity finds them
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects) {
				if (go.name == name && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		public void SetActive(bool value)
		{
			_active = value;
			Host.Wake(this);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		// Calls the named method, public or private, on every behaviour of the object; a method
		// that returns IEnumerator runs as a coroutine; one with no parameter is called without the value.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour b && b.Call(methodName, value)) {
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal void Remove()
		{
			if (destroyed) {
				return;
			}
			destroyed = true;
			foreach (Component c in components) {
				c.destroyed = true;
			}
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.Remove();
			}
			transform.parent = null;
			Host.objects.Remove(this);
		}

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name) { layer = layer, tag = tag, _active = _active };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (!(c is Transform)) {
					copy.components.Add(c.CopyTo(copy));
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Clone().transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject go)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			if (c is MonoBehaviour b) {
				b.awoken = b.started = false;
			}
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal bool runs {
			get { return enabled && !destroyed && gameObject.activeInHierarchy; }
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.Run(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Host.Invoke(this, Host.Method(GetType(), methodName), null));
		}

		// stops the coroutines of the named method, started by name or by a message
		public void StopCoroutine(string methodName)
		{
			Host.Stop(this, methodName);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invocations.Add(new Host.Invocation { owner = this, method = methodName, next = Host.time + time, rate = repeatRate });
		}

		// calls a method by name if the behaviour has it; false if it has none
		internal bool Call(string methodName, object value)
		{
			System.Reflection.MethodInfo m = Host.Method(GetType(), methodName);
			if (m == null) {
				return false;
			}
			object result = Host.Invoke(this, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			if (result is IEnumerator routine) {
				StartCoroutine(routine);
			}
			return true;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal long frame;
		internal double until;
		internal bool endOfFrame, done;
	}
}
