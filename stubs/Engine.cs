// The host's side of the Unity stand-in: what the engine itself would do around the scripts.
// Starts a fresh scene, makes prefabs, runs frames and feeds the input.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Throws away every object, tween and input of the previous scene.
		/// </summary>
		public static void NewScene()
		{
			foreach (GameObject g in GameObject.all.ToArray())
				g.Kill();
			Object.doomed.Clear();
			LeanTween.tweens.Clear();
			Input.pressed.Clear();
			Input.axes.Clear();
		}

		/// <summary>
		/// An object kept out of the scene, with its children: only its copies take part.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name) { prefab = true };
		}

		/// <summary>
		/// One frame: Awake and Start for new scripts, Update on the live ones, the tweens, then what
		/// Destroy marked goes and the input is let go.
		/// </summary>
		public static void Step()
		{
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.awoken))
				b.Wake();
			MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour b in live.Where(b => !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in live.Where(b => b))
				b.Send("Update");
			LeanTween.Update(Time.deltaTime);
			foreach (Object o in Object.doomed.ToArray())
				o.Kill();
			Object.doomed.Clear();
			Input.pressed.Clear();
			Input.axes.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
				Step();
		}

		/// <summary>
		/// Holds a key (by its KeyCode name) or a button down for the next frame.
		/// </summary>
		public static void Press(string name)
		{
			Input.pressed.Add(name);
		}

		public static void SetAxis(string name, float value)
		{
			Input.axes[name] = value;
		}
	}
}
