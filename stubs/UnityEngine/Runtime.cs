// Stand-in for the Unity engine (UnityEngine): screen, input, camera, assets, colliders, audio
// (plain, no sound device) and the attributes the scripts carry. Host-side calls:
// Resources.Register, Input.Press and setting Application.persistentDataPath.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		/// <summary>True during the frame in which the key went down.</summary>
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		/// <summary>Host side: the user presses the key; the next frame sees it.</summary>
		public static void Press(KeyCode key) { s_Down.Add(key); }
	}

	public static class Application
	{
		public static string persistentDataPath { get; set; } = Environment.CurrentDirectory;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();

		/// <summary>Host side: the asset that Load finds under the path, as Unity imports it.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject) ((GameObject)asset).MakeAsset();
			s_Assets[path] = asset;
		}

		/// <summary>The asset registered under the path, else null.</summary>
		public static Object Load(string path)
		{
			Object asset;
			return s_Assets.TryGetValue(path, out asset) ? asset : null;
		}

		// Assets live in the host's memory; there is nothing to free.
		public static void UnloadAsset(Object assetToUnload) { }
		public static void UnloadUnusedAssets() { }
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		public TextAsset(byte[] bytes) { m_Bytes = bytes; }
		public byte[] bytes { get { return m_Bytes; } }
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip; }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		/// <summary>The first enabled camera on a live, active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.s_Live)
				{
					Camera c = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && c != null && c.enabled && go.activeInHierarchy) return c;
				}
				return null;
			}
		}

		/// <summary>Projects a world point through this perspective camera into screen pixels; z is the depth.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
			return new Vector3(rect.x * Screen.width + (p.x / (p.z * tan * w / h) + 1) * 0.5f * w,
				rect.y * Screen.height + (p.y / (p.z * tan) + 1) * 0.5f * h, p.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
	}

	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}
