using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state (saved values, time, their statics): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts clean: the host's scene, keys and saved values, the ad count and the scripts' statics.
/// A test builds a scene as the host links it, then sets the links that two scripts share and what the
/// scene shows at first.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		AdmobManager.instance = new AdmobManager();
		foreach (FieldInfo field in typeof(finishline).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public)))
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
	}

	protected static T Script<T>(string name) where T : MonoBehaviour { return new GameObject(name).AddComponent<T>(); }

	protected static void Steps(int frames)
	{
		for (int i = 0; i < frames; i++) Host.Step();
	}

	/// <summary>Shows a linked object and gives it a collider: a stand, a stop, a finish line.</summary>
	protected static Collider Shown(GameObject ground)
	{
		ground.SetActive(true);
		return ground.AddComponent<Collider>();
	}

	/// <summary>Puts the script's named wheel fields on the bus, which gets its Rigidbody.</summary>
	protected static WheelCollider[] Wheels(MonoBehaviour script, GameObject bus, params string[] fields)
	{
		bus.AddComponent<Rigidbody>();
		WheelCollider[] wheels = fields.Select(f => bus.AddComponent<WheelCollider>()).ToArray();
		for (int i = 0; i < fields.Length; i++) script.GetType().GetField(fields[i]).SetValue(script, wheels[i]);
		return wheels;
	}

	protected static void Rest(Collider ground, params WheelCollider[] wheels)
	{
		foreach (WheelCollider wheel in wheels) wheel.ground = ground;
	}
}
