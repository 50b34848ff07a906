// Stand-in for the Unity engine's object model (UnityEngine.CoreModule): Object, GameObject,
// components, Transform and MonoBehaviour, headless. Not the engine: it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.mDestroyed;
			bool bNull = (object)b == null || b.mDestroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { EngineHost.Destroy(obj, Time.time + t); }

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject;
			return (T)(Object)EngineHost.Clone(source, source.transform.position, source.transform.rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)EngineHost.Clone(original as GameObject, position, rotation);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in EngineHost.mObjects)
				if (go.activeInHierarchy)
					foreach (Component c in go.mComponents)
						if (c is T t)
							found.Add(t);
			return found.ToArray();
		}

		internal virtual void OnCloned() { }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		readonly Transform mTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			EngineHost.mObjects.Add(this);
		}

		public Transform transform { get { return mTransform; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy { get { return !mDestroyed && mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// No OnEnable or OnDisable is sent on activation or deactivation, nor when a behaviour's
		/// enabled changes, whereas Unity sends them in both cases.
		/// </summary>
		public void SetActive(bool value)
		{
			mActiveSelf = value;
			if (value && activeInHierarchy)
				EngineHost.Wake(this);
		}

		public bool CompareTag(string value) { return tag == value; }

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T), true);
			Attach(component);
			if (activeInHierarchy)
				EngineHost.Wake(this);
			return component;
		}

		internal void Attach(Component component)
		{
			component.mGameObject = this;
			mComponents.Add(component);
			if (component is MonoBehaviour behaviour)
				EngineHost.mBehaviours.Add(behaviour);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in mComponents)
				if (!c.mDestroyed && c is T found)
					return found;
			return null;
		}

		public Component GetComponent(string type)
		{
			return mComponents.Find(c => !c.mDestroyed && c.GetType().Name == type);
		}

		/// <summary>
		/// Compares the whole name only, whereas Unity also accepts a path of names separated by
		/// slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			return EngineHost.mObjects.Find(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.mObjects.FindAll(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

		public T GetComponent<T>() where T : class { return mGameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return mGameObject.GetComponent(type); }
		public bool CompareTag(string value) { return mGameObject.CompareTag(value); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mStarted;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { EngineHost.mInvokes.Add(new EngineHost.Timed(this, methodName, Time.time + time)); }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			return EngineHost.StartCoroutine(this, (IEnumerator)EngineHost.Send(this, methodName), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in EngineHost.mCoroutines)
				if (c.mOwner == this && c.mName == methodName)
					c.mDone = true;
		}
	}

	public class Transform : Component
	{
		Transform mParent;
		readonly List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (mParent != null)
					mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null)
					value.mChildren.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		internal List<Transform> children { get { return mChildren; } }
		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }
		public Transform FindChild(string name) { return mChildren.Find(c => c.name == name); }

		public Vector3 lossyScale { get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * Vector3.Scale(mParent.lossyScale, localPosition); }
			set
			{
				if (mParent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 local = Quaternion.Inverse(mParent.rotation) * (value - mParent.position);
				Vector3 scale = mParent.lossyScale;
				localPosition = new Vector3(Divide(local.x, scale.x), Divide(local.y, scale.y), Divide(local.z, scale.z));
			}
		}

		static float Divide(float value, float scale) { return scale != 0 ? value / scale : 0; }

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
			set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
		}

		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The attribute does nothing in this stub; in Unity, AddComponent on a class carrying it
		/// also adds the required component when it is missing.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}

	public class ExecuteInEditMode : Attribute { }
}
