using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from a reset engine, native side and build type, with the start's scenes.
public abstract class GameTest
{
	protected GameTest()
	{
		EngineHost.Reset();
		NativePlatform.Reset();
		ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.Free;
		Scenes.GameMode = _GameMode.normal;
		Scenes.Register();
	}

	protected static void Run(float seconds)
	{
		for (int i = 0; i < Mathf.CeilToInt(seconds * 30 - 0.001f); i++)
			EngineHost.Step(1f / 30f);
	}

	// Loads TestScene and runs its first frame.
	protected static PlayAreaManager Play()
	{
		EngineHost.LoadScene("TestScene");
		Run(1f / 30f);
		return PlayAreaManager.instance;
	}

	// Presses and releases the mouse over the centre of the object's GUITexture.
	protected static void Click(GameObject target)
	{
		Rect inset = target.GetComponent<GUITexture>().pixelInset;
		Vector3 position = target.transform.position;
		Input.SetMousePosition(new Vector3(position.x * Screen.width + inset.x + inset.width / 2, position.y * Screen.height + inset.y + inset.height / 2, 0));
		Input.SetMouseButton(0, true);
		Run(1f / 30f);
		Input.SetMouseButton(0, false);
		Run(1f / 30f);
	}

	protected static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Run(1f / 30f);
		Input.SetKey(key, false);
		Run(1f / 30f);
	}

	protected static List<string> Requests(string type)
	{
		return NativePlatform.Requests.FindAll(r => r.Type == type).ConvertAll(r => r.Data);
	}

	protected static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);
	}
}
