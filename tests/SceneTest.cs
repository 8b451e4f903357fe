using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh scene.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.NewScene();
	}

	/// <summary>
	/// What the action prints: the sound stand-in's clips and the logged errors.
	/// </summary>
	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static T Add<T>(string name = "Test") where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// A copy of a prefab named without "(Clone)", as the game makes them.
	/// </summary>
	protected static GameObject Spawn(GameObject prefab)
	{
		GameObject copy = (GameObject)UnityEngine.Object.Instantiate(prefab);
		copy.name = prefab.name;
		return copy;
	}
}
