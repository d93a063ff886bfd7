using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a cleared host; objects are built as a scene holds them.</summary>
public abstract class HostTest
{
	protected HostTest() { Host.Reset(); }

	protected static T Make<T>(string name, params Type[] more) where T : Component
	{
		return new GameObject(name, more.Prepend(typeof(T)).ToArray()).GetComponent<T>();
	}

	/// <summary>An inactive object, as a prefab asset stands in the stand-in.</summary>
	protected static GameObject Prefab(string name, string tag, params Type[] components)
	{
		GameObject prefab = new GameObject(name, components) { tag = tag };
		prefab.SetActive(false);
		return prefab;
	}

	protected static Sprite SpriteOf(Component button) { return button.GetComponent<Image>().sprite; }

	protected static void Frames(int count, float seconds = 0.02f)
	{
		for (int i = 0; i < count; i++)
			Host.Frame(seconds);
	}
}
