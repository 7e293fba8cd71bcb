using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with a main camera, which the clicks need.</summary>
public abstract class Cena
{
	protected Cena() => NewScene();

	protected static void NewScene()
	{
		Engine.Reset();
		Obj("Main Camera", "MainCamera").AddComponent<Camera>();
	}

	/// <summary>A scene object with a renderer and a collider, under its parent if given.</summary>
	protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
	{
		var o = new GameObject(name) { tag = tag };
		o.AddComponent<Renderer>();
		o.AddComponent<Collider>();
		if (parent) o.transform.SetParent(parent.transform);
		return o;
	}

	protected static T Script<T>(string name, string tag = "Untagged") where T : Component, new() => Obj(name, tag).AddComponent<T>();

	/// <summary>Sets each of the script's unset public fields as the scene would: an object named and tagged after the field, or a clip.</summary>
	protected static T Fill<T>(T script) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.GetValue(script) != null || !typeof(Object).IsAssignableFrom(f.FieldType)) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, Obj(f.Name, f.Name));
			else if (f.FieldType == typeof(Transform)) f.SetValue(script, Obj(f.Name).transform);
			else if (typeof(Component).IsAssignableFrom(f.FieldType))
				f.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(Obj(f.Name), null));
			else f.SetValue(script, System.Activator.CreateInstance(f.FieldType));
		}
		return script;
	}

	protected static void Click(GameObject target, float seconds = 1)
	{
		Engine.Click(target);
		Engine.Run(seconds);
	}

	protected static bool Shown(GameObject o) => o.transform.renderer.enabled;

	protected static int Count(string name) => Engine.Objects.Count(o => o.name == name);
}
