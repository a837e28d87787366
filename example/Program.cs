// Plays the engine's part for scene 1, the plain location's mission: builds the scene in code with
// the game's scripts, runs frames, and drives the crane from lines on standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

static class Program
{
	static BB_MissionManager mission;

	/// <summary>
	/// The hook of the scene now built; the status line counts a piece as carried only while the
	/// mission's SinglePiece has this transform as its direct parent.
	/// </summary>
	static GameObject hook;

	/// <summary>
	/// Saved prefs are loaded first, then the optional first and second arguments overwrite
	/// ChosenBridge and ChosenLevel before any script runs; an argument that is not a whole number
	/// makes int.Parse throw.
	/// </summary>
	static void Main(string[] args)
	{
		PlayerPrefs.Load();
		if (args.Length > 0) PlayerPrefs.SetInt("ChosenBridge", int.Parse(args[0]));
		if (args.Length > 1) PlayerPrefs.SetInt("ChosenLevel", int.Parse(args[1]));
		BuildScene();
		// AddComponent calls nothing here, so this first 0.02 s frame gives the behaviours on
		// active objects their Awake, OnEnable and Start.
		Run(0.02f);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// For example, "Horizontal2 1 0.5" holds that axis at 1 for 25 frames and then sets it
			// back to 0, and "wait 2" runs 100 frames with no input.
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float value = 0, seconds = 0;
			if (w.Length == 3 && new[] { "Horizontal2", "Vertical2", "VerticalHookPosition" }.Contains(w[0]) && float.TryParse(w[1], out value) && float.TryParse(w[2], out seconds))
			{
				CrossPlatformInputManager.SetAxisValue(w[0], value);
				Run(seconds);
				// The input manager keeps the last value set, so without this reset the axis would
				// stay held through later lines.
				CrossPlatformInputManager.SetAxisValue(w[0], 0);
			}
			else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], out seconds))
			{
				Run(seconds);
			}
			else if (!(w.Length == 2 && w[0] == "click" && Click(w[1])))
			{
				Console.WriteLine("Cannot read the line: " + line);
				continue;
			}
			// Frame has already cleared the scene in the frame that asked for a load; SceneToLoad
			// must go back to null, or every later Frame would clear the rebuilt scene at its end.
			if (Engine.SceneToLoad == 1)
			{
				Engine.Clear();
				Engine.SceneToLoad = null;
				BuildScene();
				Run(0.02f);
			}
			else if (Engine.SceneToLoad != null)
			{
				Console.WriteLine("Scene " + Engine.SceneToLoad + " asked for; this example plays scene 1 only.");
				break;
			}
			Console.WriteLine("hook " + hook.transform.position + ", carrying " + (mission.SinglePiece.transform.parent == hook.transform ? "yes" : "no")
				+ ", placed " + mission.CurrentTarget + " of " + mission.Targets.Length + ", timeScale " + Time.timeScale);
		}
		// Load reads the file just written back into the same table and returns it, so the sorted
		// list shows what the next run starts from.
		PlayerPrefs.Save();
		foreach (var pref in PlayerPrefs.Load().OrderBy(p => p.Key)) Console.WriteLine(pref.Key + " = " + pref.Value);
	}

	static void Run(float seconds)
	{
		// Each frame is 0.02 s of unscaled time, and the frame count is rounded: 0.5 gives 25
		// frames, and anything under 0.01 gives none.
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Engine.Frame(0.02f);
	}

	/// <summary>Calls that public method on the scene's behaviours, as a UI button does.</summary>
	static bool Click(string method)
	{
		// Every behaviour on an active object, disabled ones included, that has a public method of
		// that name with no parameters is called, so a method on two behaviours runs twice.
		bool found = false;
		foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			MethodInfo m = b.GetType().GetMethod(method, Type.EmptyTypes);
			m?.Invoke(b, null);
			found |= m != null;
		}
		return found;
	}

	static GameObject Make(string name, Transform parent, Vector3 localPosition)
	{
		// SetParent keeps the world position, so the local position is set after it and is read in
		// the parent's space.
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>
	/// A car crane whose arm, 20 long, turns on the base 3 behind its centre; the hook hangs from
	/// the arm's tip; for every mission a spawn point and a bridge of two pieces, 14 ahead of the
	/// spawn point and 14 to its right.
	/// </summary>
	static void BuildScene()
	{
		GameObject crane = Make("CarCrane", null, Vector3.zero);
		GameObject craneBase = Make("Base", crane.transform, Vector3.zero);
		GameObject arm = Make("Arm", craneBase.transform, new Vector3(0, 2, -3));
		// The 90 degrees around z leave the arm's z axis alone, and the -10 around x tilts it up,
		// so the tip, 20 along it, lands at about (0, 3.47, 19.70) from the arm and (0, 5.47,
		// 16.70) in the world.
		arm.transform.localRotation = Quaternion.Euler(-10, 0, 90);
		Transform tip = Make("Tip", arm.transform, new Vector3(0, 0, 20)).transform;
		BB_CarCraneRotation rotation = crane.AddComponent<BB_CarCraneRotation>();
		rotation.BaseOfCrane = craneBase.transform;
		rotation.ArmOfCrane = arm.transform;
		hook = Make("Hook", null, tip.position + Vector3.down * 3.7f);
		// The physics step reports a pair only when one of its colliders is a trigger, and the
		// pieces' colliders are not triggers.
		hook.AddComponent<Collider>().isTrigger = true;
		BB_HookPosition hookPosition = hook.AddComponent<BB_HookPosition>();
		hookPosition.CopySource = tip;
		BB_GrabPiece grab = hook.AddComponent<BB_GrabPiece>();
		grab.BBH = hookPosition;
		Make("Rope", tip, Vector3.zero).AddComponent<BB_TrosScaler>().Hook = hook;
		GameObject camera = Make("Camera", null, new Vector3(0, 30, -30));
		BB_CameraSwitcher switcher = camera.AddComponent<BB_CameraSwitcher>();
		switcher.Camer = camera;
		switcher.CameraPositions = new[] { Make("CameraBehind", crane.transform, new Vector3(0, 30, -30)).transform, Make("CameraAbove", crane.transform, new Vector3(0, 50, 7)).transform };
		mission = Make("Mission", null, Vector3.zero).AddComponent<BB_MissionManager>();
		grab.MM = mission;
		mission.Crane = crane;
		mission.RedTexture = new Texture();
		mission.WinPanel = Make("WinPanel", null, Vector3.zero);
		mission.WinPanel.SetActive(false);
		mission.GreetingsPanel = Make("GreetingsPanel", null, Vector3.zero);
		mission.GreetingsPanel.SetActive(false);
		FieldInfo[] missions = typeof(BB_MissionManager).GetFields().Where(f => f.Name.StartsWith("Mission_")).ToArray();
		mission.CraneSpawnPoints = new Transform[missions.Length];
		Mesh mesh = new Mesh { bounds = new Bounds(Vector3.zero, new Vector3(4, 1, 4)) };
		for (int i = 0; i < missions.Length; i++)
		{
			// The fields stand in the order of the spawn indices the mission gives them.
			mission.CraneSpawnPoints[i] = Make("Spawn" + i, null, new Vector3(100 * i, 0, 0)).transform;
			// Substring(7) drops the seven letters of "Mission", so a field named Mission_3 gives
			// Bridge_3. Each bridge sits 100 along x from the one before it.
			GameObject bridge = Make("Bridge" + missions[i].Name.Substring(7), null, new Vector3(100 * i, 0, 0));
			GameObject[] pieces = { Make("Piece0", bridge.transform, new Vector3(0, 0.5f, 14)), Make("Piece1", bridge.transform, new Vector3(14, 0.5f, 0)) };
			foreach (GameObject piece in pieces)
			{
				piece.AddComponent<MeshFilter>().mesh = mesh;
				piece.AddComponent<MeshRenderer>().sharedMaterial = new Material(null);
				piece.AddComponent<Collider>().size = mesh.bounds.size;
			}
			missions[i].SetValue(mission, pieces);
			// An inactive bridge hides its pieces from the physics step and from
			// FindObjectsOfType.
			bridge.SetActive(false);
		}
	}
}
