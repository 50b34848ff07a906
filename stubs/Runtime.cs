// Stand-in for the Unity engine's player loop and runtime services (UnityEngine.CoreModule and
// InputLegacyModule): the frame loop that the host drives (EngineHost), coroutines, Invoke, Time,
// Screen, Input, PlayerPrefs, Debug and scene loading, on simulated time, headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	// The host's side of the engine: the start program and the tests register scene builders,
	// load a scene, step frames and reset everything between runs.
	public static class EngineHost
	{
		internal class Timed
		{
			public readonly object mTarget;
			public readonly string mName;
			public readonly double mTime;
			public Timed(object target, string name, double time) { mTarget = target; mName = name; mTime = time; }
		}

		internal static readonly List<GameObject> mObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> mBehaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> mCoroutines = new List<Coroutine>();
		internal static readonly List<Timed> mInvokes = new List<Timed>();
		static readonly List<Timed> mDestroys = new List<Timed>();
		static readonly Dictionary<string, Action> mScenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> mMethods = new Dictionary<(Type, string), MethodInfo>();
		static string mPendingScene;

		public static void RegisterScene(string name, Action build) { mScenes[name] = build; }

		public static void LoadScene(string name)
		{
			DestroyAll();
			Debug.Log("Loading scene " + name);
			mScenes[name]();
		}

		internal static void RequestScene(string name) { mPendingScene = name; }

		public static void Reset()
		{
			DestroyAll();
			mPendingScene = null;
			Time.mTime = 0;
			Time.frameCount = 0;
			Time.deltaTime = 0;
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Screen.SetResolution(1024, 768, false);
			GUI.DrawnRects.Clear();
			Random.InitState(0);
		}

		// One frame: Start, Update, physics, coroutines and Invoke, OnGUI, destroys, scene load.
		public static void Step(float dt)
		{
			Time.deltaTime = dt;
			Time.mTime += dt;
			Time.frameCount++;
			for (bool started = true; started; )
			{
				started = false;
				foreach (MonoBehaviour b in mBehaviours.ToArray())
				{
					if (b.mAwoken && !b.mStarted && Live(b))
					{
						b.mStarted = true;
						started = true;
						// The result is dropped, so a Start written as an IEnumerator never runs
						// its body here, whereas Unity runs such a Start as a coroutine.
						Send(b, "Start");
					}
				}
			}
			// Unity also sends FixedUpdate and LateUpdate, which this loop never sends.
			foreach (MonoBehaviour b in mBehaviours.ToArray())
				if (b.mStarted && Live(b))
					Send(b, "Update");
			// Physics, with its trigger and collision messages, runs after Update here, whereas in
			// Unity it runs before Update.
			Physics.Simulate(dt);
			foreach (Timed invoke in mInvokes.ToArray())
			{
				if (invoke.mTime <= Time.mTime + 1e-6)
				{
					mInvokes.Remove(invoke);
					if ((MonoBehaviour)invoke.mTarget != null)
						Send((MonoBehaviour)invoke.mTarget, invoke.mName);
				}
			}
			foreach (Coroutine c in mCoroutines.ToArray())
			{
				if (c.mOwner == null || !c.mOwner.gameObject.activeInHierarchy)
					c.mDone = true;
				else if (!c.mDone && Time.frameCount >= c.mWaitFrame && Time.mTime + 1e-6 >= c.mWaitUntil)
					Advance(c);
			}
			mCoroutines.RemoveAll(c => c.mDone);
			GUI.DrawnRects.Clear();
			// OnGUI is sent once per frame here, whereas Unity calls it once per GUI event, at
			// least twice a frame for layout and repaint.
			foreach (MonoBehaviour b in mBehaviours.ToArray())
				if (b.mStarted && Live(b))
					Send(b, "OnGUI");
			Input.EndFrame();
			foreach (Timed destroy in mDestroys.ToArray())
			{
				if (destroy.mTime <= Time.mTime + 1e-6)
				{
					mDestroys.Remove(destroy);
					DestroyNow((Object)destroy.mTarget);
				}
			}
			if (mPendingScene != null)
			{
				string scene = mPendingScene;
				mPendingScene = null;
				LoadScene(scene);
			}
		}

		static bool Live(MonoBehaviour b) { return !b.mDestroyed && b.enabled && b.gameObject.activeInHierarchy; }

		// Calls the message on the most derived class that declares it, private ones too.
		internal static object Send(MonoBehaviour target, string message, params object[] args)
		{
			Type type = target.GetType();
			if (!mMethods.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = Array.Find(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
						m => m.Name == message && m.GetParameters().Length == args.Length);
				mMethods[(type, message)] = method;
			}
			if (method == null)
				return null;
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static void SendToObject(GameObject target, string message, object arg)
		{
			foreach (Component c in target.mComponents.ToArray())
				if (c is MonoBehaviour b && Live(b))
					Send(b, message, arg);
		}

		// Awake for every component of the object and its active children that has not woken yet.
		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.mComponents.ToArray())
			{
				if (c is MonoBehaviour b && !b.mAwoken && !b.mDestroyed)
				{
					b.mAwoken = true;
					Send(b, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy)
					Wake(child.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { mOwner = owner, mRoutine = routine, mName = name };
			mCoroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (c.mDone || !c.mRoutine.MoveNext())
			{
				c.mDone = true;
				return;
			}
			c.mWaitFrame = Time.frameCount + 1;
			// Anything but WaitForSeconds, including a yielded Coroutine or AsyncOperation, waits
			// a single frame, whereas Unity waits for a yielded coroutine or operation to finish.
			c.mWaitUntil = c.mRoutine.Current is WaitForSeconds wait ? Time.mTime + wait.mSeconds : 0;
		}

		internal static void Destroy(Object obj, double time) { mDestroys.Add(new Timed(obj, null, time)); }

		/// <summary>
		/// No OnDisable or OnDestroy is sent when objects go, here or in DestroyAll, whereas Unity
		/// sends both.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.mComponents)
					c.mDestroyed = true;
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				mObjects.Remove(go);
			}
			else if (obj is Component component)
			{
				component.gameObject.mComponents.Remove(component);
			}
			obj.mDestroyed = true;
			mBehaviours.RemoveAll(b => b.mDestroyed);
		}

		static void DestroyAll()
		{
			foreach (GameObject go in mObjects)
			{
				go.mDestroyed = true;
				foreach (Component c in go.mComponents)
					c.mDestroyed = true;
			}
			mObjects.Clear();
			mBehaviours.Clear();
			mCoroutines.Clear();
			mInvokes.Clear();
			mDestroys.Clear();
			Physics.mOverlaps.Clear();
		}

		// Clones the object with its children and components; references into the cloned tree point
		// at the clones. The clone is active and wakes.
		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
					pair.Value.OnCloned();
				}
			}
			root.name = source.name + "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			// The clone is always made active, whereas Unity keeps the source's active state, so
			// there an inactive source gives an inactive clone.
			root.SetActive(true);
			return root;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.mActiveSelf = parent != null && source.mActiveSelf;
			go.tag = source.tag;
			go.layer = source.layer;
			if (parent != null)
				go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.mComponents)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static readonly MethodInfo mMemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour))
					continue;
				// Every instance field is copied, private and non-serialized ones too, and other
				// reference objects are shallow-copied by MemberwiseClone; Unity copies only
				// serialized fields and leaves the rest at their initial values.
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object value = f.GetValue(source);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
						value = mapped;
					else if (value != null && !f.FieldType.IsValueType && !(value is Object || value is string || value is Array || value is Delegate))
						value = mMemberwiseClone.Invoke(value, null);
					f.SetValue(copy, value);
				}
			}
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal string mName;
		internal int mWaitFrame;
		internal double mWaitUntil;
		internal bool mDone;
	}

	public class AsyncOperation : YieldInstruction { }

	public static class Application
	{
		// The current scene is replaced at the end of the frame by the builder the host registered.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			EngineHost.RequestScene(name);
			return new AsyncOperation();
		}
	}

	public static class Time
	{
		internal static double mTime;
		public static float time { get { return (float)mTime; } }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and Reset clears them, whereas Unity keeps them on disk
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) { return mValues.TryGetValue(key, out object v) && v is T value ? value : defaultValue; }

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { mValues[key] = value; }
		public static void SetFloat(string key, float value) { mValues[key] = value; }
		public static void SetString(string key, string value) { mValues[key] = value; }
		public static void DeleteAll() { mValues.Clear(); }
	}

	public enum KeyCode { A, D, S, W, Space, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	// Input as the host sets it; the Down and Up queries are true only during the frame after the
	// change.
	public static class Input
	{
		static readonly HashSet<object> mHeld = new HashSet<object>();
		static readonly HashSet<object> mDown = new HashSet<object>();
		static readonly HashSet<object> mUp = new HashSet<object>();
		static Touch[] mTouches = new Touch[0];

		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; private set; }
		public static bool multiTouchEnabled { get; set; }
		public static int touchCount { get { return mTouches.Length; } }
		public static Touch GetTouch(int index) { return mTouches[index]; }

		public static bool GetMouseButton(int button) { return mHeld.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return mDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return mUp.Contains(button); }
		public static bool GetKey(KeyCode key) { return mHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return mDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return mUp.Contains(key); }

		public static float GetAxis(string axisName)
		{
			// Gives raw -1, 0 or 1 with no smoothing, whereas Unity's default axes ease toward the
			// target; any name other than Horizontal reads the vertical keys here, whereas Unity
			// throws for an axis that is not set up.
			if (axisName == "Horizontal")
				return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
			return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1 : 0);
		}

		public static void SetMousePosition(Vector3 position) { mousePosition = position; }
		public static void SetMouseButton(int button, bool held) { Set(button, held); }
		public static void SetKey(KeyCode key, bool held) { Set(key, held); }
		public static void SetTouches(params Touch[] touches) { mTouches = touches; }

		static void Set(object input, bool held)
		{
			if (held && mHeld.Add(input))
				mDown.Add(input);
			else if (!held && mHeld.Remove(input))
				mUp.Add(input);
		}

		internal static void EndFrame()
		{
			mDown.Clear();
			mUp.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			mHeld.Clear();
			mTouches = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}
}
