// Stand-in for the Unity engine: objects, components and the frame loop, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		public string name;
		internal bool destroyed;

		public override string ToString() => name;

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// A component passed here throws an invalid cast in this stub, unlike Unity, which clones
		/// its whole object and returns the copy's component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)((GameObject)(Object)original).Clone();

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			((GameObject)(Object)copy).transform.position = position;
			((GameObject)(Object)copy).transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Only whole objects are removed at the end of the frame; a component passed here stays,
		/// unlike Unity, which removes that component.
		/// </summary>
		public static void Destroy(Object obj) => Application.doomed.Add(obj);

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		// Set by the start on the objects it makes as prefabs: they stay out of the scene.
		public bool prefab;
		internal bool keep;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = Join(new Transform());
			all.Add(this);
		}

		// The objects of the scene, prefabs left out, and their components of a type.
		public static List<GameObject> Live => all.FindAll(g => !g.prefab);

		internal static List<T> Components<T>() => Live.SelectMany(g => g.components).OfType<T>().ToList();

		T Join<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = Join(new T());
			if (!prefab)
				component.Call("Awake");
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public void SendMessage(string methodName, params object[] value)
		{
			if (!Send(methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Calls the method on each of its components that has it; false when none has.
		internal bool Send(string method, params object[] args)
		{
			bool received = false;
			foreach (Component c in components.ToList())
				received |= c.Call(method, args);
			return received;
		}

		public static GameObject Find(string name) => Live.Find(g => g.name == name);

		/// <summary>
		/// Any tag is accepted here, and one that no object has gives null; Unity throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Live.Find(g => g.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Live.FindAll(g => g.tag == tag).ToArray();

		// A live copy: public fields copied, those that point at the original's own parts pointed at the copy's.
		internal GameObject Clone()
		{
			var copy = new GameObject(name + "(Clone)") { tag = tag, layer = layer };
			var map = new Dictionary<object, object> { [this] = copy, [transform] = copy.transform };
			foreach (Component c in components.Skip(1))
				map[c] = copy.Join((Component)Activator.CreateInstance(c.GetType()));
			foreach (var (from, to) in map)
				if (from is Component)
					foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						object value = field.GetValue(from);
						field.SetValue(to, value != null && map.TryGetValue(value, out object mine) ? mine : value);
					}
			foreach (Component c in copy.components)
				c.Call("Awake");
			return copy;
		}

		internal void Kill()
		{
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			all.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// Calls this component's method of that name, as the engine calls scripts' messages; false when it has none.
		internal bool Call(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return m != null;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal List<(string method, float next, float rate)> invokes = new List<(string, float, float)>();

		public static void print(object message) => Debug.Log(message);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.time + time, repeatRate));

		internal void RunInvokes()
		{
			for (int i = 0; i < invokes.Count; i++)
				if (invokes[i].next <= Time.time)
				{
					invokes[i] = (invokes[i].method, invokes[i].next + invokes[i].rate, invokes[i].rate);
					Call(invokes[i].method);
				}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public Vector3 up => rotation * new Vector3(0, 1, 0);

		// Degrees 0 to 360; the rotation turns about Z, then X, then Y.
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = forward;
				return new Vector3(Degrees(MathF.Asin(Mathf.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(right.y, up.y)));
			}
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		static float Degrees(float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;

		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>
		/// Velocity changes at once by force times 0.02 here; Unity applies the force during its
		/// next physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;
	}

	public class Animator : Component
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();

		public int GetInteger(string name) => integers.GetValueOrDefault(name);

		public void SetInteger(string name, int value) => integers[name] = value;
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Does nothing here; Unity stops the system emitting.
		/// </summary>
		public void Stop() { }
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Moves the rigidbodies, pulls them down to the ground at y = 0, and tells of colliders that start to overlap.
		internal static void Step()
		{
			foreach (Rigidbody body in GameObject.Components<Rigidbody>())
			{
				body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
				if (body.transform.position.y <= 0)
					body.transform.position.y = body.velocity.y = 0;
			}
			var now = new HashSet<(Collider, Collider)>();
			List<Collider> colliders = GameObject.Components<Collider>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					// Any two overlapping spheres are reported here, with or without a Rigidbody;
					// Unity sends OnCollisionEnter only when one of them has a non-kinematic
					// Rigidbody.
					if (!touching.Contains((a, b)))
						foreach (var (self, other) in new[] { (a, b), (b, a) })
							self.gameObject.Send("OnCollisionEnter", new Collision { gameObject = other.gameObject, transform = other.transform });
				}
			touching = now;
		}

		// The nearest sphere on the mask's layers that the ray meets within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (Collider c in GameObject.Components<Collider>().Where(c => (1 << c.gameObject.layer & layerMask) != 0))
			{
				Vector3 toCentre = c.transform.position - origin;
				float along = toCentre.x * d.x + toCentre.y * d.y + toCentre.z * d.z;
				float miss = toCentre.x * toCentre.x + toCentre.y * toCentre.y + toCentre.z * toCentre.z - along * along;
				if (miss > c.radius * c.radius)
					continue;
				// When the origin lies inside the sphere, the exit point counts as a hit here;
				// Unity's Raycast misses a collider that contains its origin.
				float depth = MathF.Sqrt(c.radius * c.radius - miss), distance = along - depth >= 0 ? along - depth : along + depth;
				if (distance >= 0 && distance <= maxDistance)
				{
					maxDistance = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Application
	{
		// Filled by the start: each scene's name with what builds it.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool hasQuit;
		internal static List<Object> doomed = new List<Object>();
		static string pending;
		static int frames;

		public static void LoadLevel(string name)
		{
			if (scenes.ContainsKey(name))
				pending = name;
			else
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered");
		}

		public static void Quit() => hasQuit = true;

		// For the start: everything goes, time and input start again, and the scene is built.
		public static void Open(string name)
		{
			GameObject.all.ToList().ForEach(g => g.Kill());
			Time.time = frames = 0;
			hasQuit = false;
			Input.held.Clear();
			Input.pressed.Clear();
			Input.axes.Clear();
			Input.click = null;
			scenes[name]();
		}

		public static void Frame()
		{
			List<MonoBehaviour> behaviours = GameObject.Components<MonoBehaviour>();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			behaviours.ForEach(b => b.Call("Update"));
			behaviours.ForEach(b => b.RunInvokes());
			// Physics runs after Update here; in Unity the physics step comes before Update.
			Physics.Step();
			GUI.draws.Clear();
			behaviours.ForEach(b => b.Call("OnGUI"));
			behaviours.ForEach(b => b.Call("OnDrawGizmos"));
			doomed.OfType<GameObject>().ToList().ForEach(g => g.Kill());
			doomed.Clear();
			if (pending != null)
			{
				GameObject.all.FindAll(g => !g.keep).ForEach(g => g.Kill());
				scenes[pending]();
				pending = null;
			}
			Input.pressed.Clear();
			Input.click = null;
			Time.time = ++frames / 60f;
		}
	}
}
