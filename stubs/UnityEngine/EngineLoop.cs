// Stand-in for the Unity engine (UnityEngine): the player's loop, and the host-side calls
// (EngineLoop.Run, Reset) that stand for the Unity player running a scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineLoop
	{
		/// <summary>Each frame lasts one physics step, 0.02 s of game time.</summary>
		public const float Step = 0.02f;
		static long s_Frame;
		internal static double s_Time;
		static readonly List<KeyValuePair<double, Object>> s_Destroys = new List<KeyValuePair<double, Object>>();

		/// <summary>Runs the frames of the given span of game time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)System.Math.Round(seconds / Step); i > 0; i--) Frame();
		}

		/// <summary>One frame: Start where due, FixedUpdate, Update, due Invoke calls, LateUpdate, due Destroy calls.</summary>
		public static void Frame()
		{
			s_Time = ++s_Frame * (double)Step;
			foreach (MonoBehaviour b in Running())
				if (!b.m_Started) { b.m_Started = true; b.Message("Start"); }
			foreach (MonoBehaviour b in Running()) if (b.m_Started) b.Message("FixedUpdate");
			foreach (MonoBehaviour b in Running()) if (b.m_Started) b.Message("Update");
			foreach (MonoBehaviour b in Scripts()) b.RunInvokes();
			foreach (MonoBehaviour b in Running()) if (b.m_Started) b.Message("LateUpdate");
			Input.s_Down.Clear();
			foreach (KeyValuePair<double, Object> d in s_Destroys.Where(d => d.Key <= s_Time + 1e-6).ToList())
			{
				s_Destroys.Remove(d);
				Object.DestroyImmediate(d.Value);
			}
		}

		/// <summary>Ends the running scene: every live object and registered asset is dropped and the clock starts again.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.s_Live.ToList()) if (go.transform.parent == null) go.DestroyNow();
			s_Destroys.Clear();
			Resources.s_Assets.Clear();
			Input.s_Down.Clear();
			s_Frame = 0;
			s_Time = 0;
		}

		internal static void DestroyLater(Object obj, float t) { s_Destroys.Add(new KeyValuePair<double, Object>(s_Time + t, obj)); }

		static List<MonoBehaviour> Scripts()
		{
			return GameObject.s_Live.SelectMany(go => go.m_Components).OfType<MonoBehaviour>().ToList();
		}

		// Still alive, enabled and active at the moment its turn comes.
		static IEnumerable<MonoBehaviour> Running()
		{
			return Scripts().Where(b => b && b.enabled && b.gameObject.activeInHierarchy);
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return EngineLoop.Step; } }
	}
}
