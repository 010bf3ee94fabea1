// Engine stand-in: the plain part of UnityEngine that the scripts call, so that they build and run
// without the engine. The host (example/) plays the engine's part and sends its messages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)original.Copy();
		}

		/// <summary>
		/// A GameObject passed here is left untouched in this stub, unlike Unity, which destroys
		/// it. A component is removed at once, whereas Unity waits until the frame ends.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Component component = obj as Component;
			if (component != null) component.gameObject.components.Remove(component);
		}

		internal virtual Object Copy()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		/// <summary>
		/// A UI object names RectTransform among its components, which then stands as its transform.
		/// </summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			Attach(transform);
			foreach (Type type in components)
			{
				if (type != typeof(RectTransform)) Attach((Component)Activator.CreateInstance(type));
			}
		}

		/// <summary>
		/// Only the flag changes here, while Unity also sends OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				T found = component as T;
				if (found != null) return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		/// <summary>
		/// Calls the method of that name, public or not, on each component that has one.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
				{
					MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
					if (method != null)
					{
						method.Invoke(component, null);
						break;
					}
				}
			}
		}

		internal override Object Copy()
		{
			GameObject copy = (GameObject)base.Copy();
			copy.components = new List<Component>();
			foreach (Component component in components)
			{
				copy.components.Add(component.CopyTo(copy));
			}
			copy.transform = copy.GetComponent<Transform>();
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		/// <summary>
		/// Only a direct child with that exact name is found, while Unity's Find also takes a path
		/// such as a/b.
		/// </summary>
		public Transform Find(string childName)
		{
			foreach (Transform child in children)
			{
				if (child.name == childName) return child;
			}
			return null;
		}

		public Transform FindChild(string childName)
		{
			return Find(childName);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		internal override Component CopyTo(GameObject owner)
		{
			Transform copy = (Transform)base.CopyTo(owner);
			copy.parentTransform = null;
			copy.children = new List<Transform>();
			foreach (Transform child in children)
			{
				((GameObject)child.gameObject.Copy()).transform.parent = copy;
			}
			return copy;
		}
	}

	/// <summary>
	/// The pivot stays at the centre, so offsetMax is the upper-right corner relative to the anchors.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;

		public Vector2 offsetMax
		{
			get { return new Vector2(anchoredPosition.x + sizeDelta.x / 2, anchoredPosition.y + sizeDelta.y / 2); }
			set
			{
				Vector2 old = offsetMax;
				sizeDelta = new Vector2(sizeDelta.x + value.x - old.x, sizeDelta.y + value.y - old.y);
				anchoredPosition = new Vector2(anchoredPosition.x + (value.x - old.x) / 2, anchoredPosition.y + (value.y - old.y) / 2);
			}
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		/// <summary>
		/// A whole number from min up to, not including, max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Seconds since the last frame; the host sets it before each Update.
		/// </summary>
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		/// <summary>
		/// This prints a line and the program goes on, unlike Unity, where Quit closes the player.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("Quit");
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, Landscape }

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; private set; }
		public static ScreenOrientation orientation;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public class Sprite : Object { }

	public class Texture : Object { }

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
