// Stand-in for the Unity engine: scene objects, components and assets, as far as the scripts use
// them. Nothing is drawn; transforms, activation and messages behave as in the engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static GameObject Instantiate(GameObject original)
		{
			return Instantiate(original, original.transform.position, original.transform.rotation);
		}

		/// <summary>Copies the object with its children and components; references inside the copy point at the copy.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = original.Clone(null, map);
			foreach (Object o in map.Values)
			{
				if (!(o is Component) || o is Transform) continue;
				for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object mapped))
						{
							f.SetValue(o, mapped);
						}
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Refresh(copy);
			return copy;
		}

		/// <summary>Every component of that type on the scene's active objects, in an array of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.activeInHierarchy)
				{
					found.AddRange(go.components.FindAll(type.IsInstanceOfType));
				}
			}
			Array result = Array.CreateInstance(type, found.Count);
			Array.Copy(found.ToArray(), result, found.Count);
			return (Object[])result;
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		public override string ToString()
		{
			// This stub returns the bare name, unlike Unity's Object.ToString, which adds the
			// type's full name in brackets, such as (UnityEngine.GameObject).
			return name;
		}
	}

	public class GameObject : Object
	{
		public int layer;

		public string tag = "Untagged";

		internal List<Component> components = new List<Component>();

		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active != value)
			{
				active = value;
				Engine.Refresh(this);
			}
		}

		/// <summary>For the host, which builds scenes. A RectTransform takes the place of the Transform.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			if (c is Transform t)
			{
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = (GameObject)Copy();
			map[this] = go;
			go.components = new List<Component>();
			foreach (Component c in components)
			{
				Component k = (Component)c.Copy();
				k.gameObject = go;
				(k as Behaviour)?.Reset();
				map[c] = k;
				go.components.Add(k);
			}
			go.transform = (Transform)map[transform];
			go.transform.Attach(parent);
			Engine.objects.Add(go);
			foreach (Transform child in transform.children)
			{
				child.gameObject.Clone(go.transform, map);
			}
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		public override string ToString()
		{
			return gameObject.name + " (" + GetType().Name + ")";
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = Vector3.one;

		Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		public Transform parent { get { return parentTransform; } }

		Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set
			{
				Vector3 p = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
				localPosition = parent == null ? p : Vector3.Scale(p, Inverse(parent.lossyScale));
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		internal Vector3 TransformPoint(Vector3 local)
		{
			return position + rotation * Vector3.Scale(lossyScale, local);
		}

		static Vector3 Inverse(Vector3 s)
		{
			return new Vector3(1f / s.x, 1f / s.y, 1f / s.z);
		}

		internal void Attach(Transform p)
		{
			parentTransform = p;
			children = new List<Transform>();
			p?.children.Add(this);
		}

		/// <summary>Keeps the world position, rotation and scale.</summary>
		public void SetParent(Transform p)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
			position = pos;
			rotation = rot;
			localScale = p == null ? scale : Vector3.Scale(scale, Inverse(p.lossyScale));
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
			{
				child.SetParent(null);
			}
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self)
			{
				localRotation = localRotation * Quaternion.Euler(eulers);
			}
			else
			{
				rotation = Quaternion.Euler(eulers) * rotation;
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
		}

		/// <summary>
		/// This stub matches only a direct child's exact name. Unity's lookup also accepts a path
		/// through several levels, written with slashes.
		/// </summary>
		public Transform FindChild(string childName)
		{
			return children.Find(c => c.gameObject.name == childName);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		bool enabledSelf = true;

		internal bool awake, isOn, started;

		public bool enabled
		{
			get { return enabledSelf; }
			set
			{
				if (enabledSelf != value)
				{
					enabledSelf = value;
					Refresh();
				}
			}
		}

		internal void Reset()
		{
			awake = isOn = started = false;
		}

		/// <summary>Awake on first being on in the scene, then OnEnable or OnDisable as that changes.</summary>
		internal void Refresh()
		{
			bool on = enabledSelf && gameObject.activeInHierarchy && Engine.objects.Contains(gameObject);
			if (on && !awake)
			{
				awake = true;
				Engine.Send(this, "Awake");
			}
			if (on != isOn)
			{
				isOn = on;
				Engine.Send(this, on ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls that method once this much scaled game time has passed.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}
	}

	public class Shader : Object
	{
	}

	public class Texture : Object
	{
	}

	/// <summary>Records what was last drawn into it, and through which material.</summary>
	public class RenderTexture : Texture
	{
		public RenderTexture drawnFrom;

		public Material drawnWith;
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Shader shader;

		public Texture mainTexture;

		public Vector2 mainTextureOffset;

		public Color color = Color.white;

		public Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		internal Material Clone()
		{
			Material m = (Material)Copy();
			m.properties = new Dictionary<string, object>(properties);
			return m;
		}

		public void SetFloat(string propertyName, float value)
		{
			properties[propertyName] = value;
		}

		public void SetVector(string propertyName, Vector2 value)
		{
			properties[propertyName] = value;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;

		bool ownMaterial;

		/// <summary>On first read the renderer gets its own copy of its shared material.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = sharedMaterial == null ? new Material(null) : sharedMaterial.Clone();
					ownMaterial = true;
				}
				return sharedMaterial;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Mesh : Object
	{
		public Bounds bounds;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	/// <summary>A box: its local centre and size, placed by its transform.</summary>
	public class Collider : Component
	{
		public bool isTrigger;

		public Vector3 center;

		public Vector3 size = Vector3.one;

		/// <summary>The world box around the placed corners: its minimum, then its maximum.</summary>
		internal Vector3[] WorldBox()
		{
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			Vector3 max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f);
				Vector3 p = transform.TransformPoint(center + Vector3.Scale(size, corner));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
			return new Vector3[] { min, max };
		}
	}

	public class HeaderAttribute : Attribute
	{
		/// <summary>
		/// This stub drops the header text, unlike Unity's HeaderAttribute, which keeps it in its
		/// header field for the Inspector.
		/// </summary>
		public HeaderAttribute(string header)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
