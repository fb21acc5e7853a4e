// Stand-in for the Unity engine's objects (not a rebuild of Unity): GameObject, its components and
// MonoBehaviour's messages and Invokes, only as far as src/ and the example use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			var clone = Clone((GameObject)original);
			clone.transform.parent = null;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
		// Unity names a clone after its original; a reference to a part of the original points to the clone's part.
		static GameObject Clone(GameObject original){
			var parts = Engine.objects.Where(o => o.transform.IsChildOf(original.transform)).ToList();
			var map = new Dictionary<object, object>();
			foreach (var part in parts) {
				var copy = new GameObject(part.name + (part == original ? "(Clone)" : ""));
				copy.SetActive(part.activeSelf);
				map[part] = copy;
				for (int i = 0; i < part.components.Count; i++) {
					map[part.components[i]] = i == 0 ? copy.transform : copy.Add(part.components[i].GetType());
				}
			}
			foreach (var component in parts.SelectMany(p => p.components)) {
				CopyFields(component, map[component], map);
			}
			return (GameObject)map[original];
		}
		static void CopyFields(object from, object to, Dictionary<object, object> map){
			for (var type = from.GetType(); type != typeof(Object); type = type.BaseType) {
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var value = field.GetValue(from);
					if (value != null && map.TryGetValue(value, out var part)) {
						value = part;
					} else if (value is Delegate handler && handler.Target != null && map.TryGetValue(handler.Target, out var target)) {
						value = Delegate.CreateDelegate(handler.GetType(), target, handler.Method);
					}
					field.SetValue(to, value);
				}
			}
		}
		/// <summary>
		/// Takes only a GameObject and fails on the cast for a component, which Unity's Destroy
		/// would remove alone.
		/// </summary>
		public static void Destroy(Object obj){
			Engine.destroying.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		/// <summary>
		/// Only sets the flag: no OnEnable or OnDisable is sent, as Unity would send.
		/// </summary>
		public void SetActive(bool value){
			activeSelf = value;
		}
		public T GetComponent<T>(){
			return components.OfType<T>().FirstOrDefault();
		}
		public T AddComponent<T>() where T : Component {
			return (T)Add(typeof(T));
		}
		internal Component Add(Type type){
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Send("Awake");
			return component;
		}
		public static GameObject Find(string name){
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
		/// <summary>
		/// A message with no receiver is dropped silently, where Unity's default logs an error.
		/// </summary>
		public void SendMessage(string methodName){
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) {
				behaviour.Send(methodName);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
	}

	public class Transform : Component {
		Transform parentTransform;
		Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		/// <summary>
		/// Adds the parent's position only and ignores its rotation and scale, unlike Unity.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Transform parent {
			get { return parentTransform; }
			set { var world = position; parentTransform = value; position = world; }
		}
		public bool IsChildOf(Transform ancestor){
			return this == ancestor || parent != null && parent.IsChildOf(ancestor);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		internal void Send(string methodName){
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
		}
		public void Invoke(string methodName, float time){
			InvokeRepeating(methodName, time, -1f);
		}
		public void InvokeRepeating(string methodName, float time, float repeatRate){
			Engine.invokes.Add(new Engine.Invocation { target = this, methodName = methodName, time = Engine.time + time, repeatRate = repeatRate });
		}
		public void CancelInvoke(string methodName){
			Engine.invokes.RemoveAll(i => i.target == this && i.methodName == methodName);
		}
	}
}
