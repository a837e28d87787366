using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and profile, and builds its objects with these.</summary>
public abstract class Scene
{
	protected Scene()
	{
		Engine.Clear();
		Engine.SceneToLoad = null;
		Engine.Urls.Clear();
		Time.timeScale = 1;
		PlayerPrefs.DeleteAll();
	}

	protected static GameObject Make(string name, Transform parent = null, Vector3 position = default(Vector3))
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		go.transform.position = position;
		return go;
	}

	/// <summary>A bridge piece: a box collider of that size, with the mesh bounds and a renderer.</summary>
	protected static GameObject Piece(string name, Transform parent, Vector3 position, Vector3 meshCenter, Vector3 meshSize, Vector3 size)
	{
		GameObject go = Make(name, parent, position);
		go.AddComponent<MeshFilter>().mesh = new Mesh { bounds = new Bounds(meshCenter, meshSize) };
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(null);
		go.AddComponent<Collider>().size = size;
		return go;
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.001f, expected + " != " + actual);
	}

	/// <summary>A menu that shows the wallet, with no bars, colours or levels.</summary>
	protected static BB_menu Menu()
	{
		BB_menu menu = Make("Menu").AddComponent<BB_menu>();
		menu.Bars = new UnityEngine.UI.Image[0];
		menu.ButtonBuyColor = new GameObject[0];
		menu.ColorMarks = new RectTransform[0];
		menu.moneyText = Make("Money").AddComponent<UnityEngine.UI.Text>();
		menu.MoneyText = Make("Money2");
		menu.MoneyText.AddComponent<UnityEngine.UI.Text>();
		return menu;
	}

	/// <summary>Runs frames of 0.02 s for that long.</summary>
	protected static void Run(float seconds)
	{
		for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++)
		{
			Engine.Frame(0.02f);
		}
	}

	/// <summary>Holds a cross-platform axis for that long, then lets it go.</summary>
	protected static void Hold(string axis, float value, float seconds)
	{
		CrossPlatformInputManager.SetAxisValue(axis, value);
		Run(seconds);
		CrossPlatformInputManager.SetAxisValue(axis, 0);
	}
}
