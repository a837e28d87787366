/*
 * Plays whole missions. A generic builder wires one of three mission managers, and a hook with the
 * matching grab script follows the mover transform. HookTo moves the mover and runs five frames so
 * the physics step reports contacts. Carry checks one piece's pick-up and placement, and each test
 * then checks stars, score, the win panel and the scene requested. The fields carry state between
 * these helpers within one test.
 */
using UnityEngine;
using Xunit;

/// <summary>Missions won by carrying pieces on the hook, each contact made by the physics step.</summary>
public class MissionTests : Scene
{
	GameObject crane, t0, t1;

	/// <summary>
	/// HookTo moves this; the hook copies it, or on the derrick level it is the hook itself.
	/// </summary>
	Transform mover;

	/// <summary>
	/// Height of the mover above where the hook should end; it stays 0 unless Hook sets it.
	/// </summary>
	float above;

	/// <summary>
	/// Compared by reference to find which target is marked.
	/// </summary>
	Texture red = new Texture();

	/// <summary>A mission of two targets on a hidden bridge, with the crane, its spawn points and panels.</summary>
	dynamic Mission<T>(int spawns, float height, Vector3 meshCenter, Vector3 meshSize) where T : MonoBehaviour, new()
	{
		crane = Make("Crane");
		GameObject bridge = Make("Bridge");
		// Both targets sit in a hidden bridge, 4 apart along z; every spawn point is at (10, 0,
		// 0).
		t0 = Piece("T0", bridge.transform, new Vector3(10, height, 14), meshCenter, meshSize, new Vector3(4, 1, 4));
		t1 = Piece("T1", bridge.transform, new Vector3(10, height, 18), meshCenter, meshSize, new Vector3(4, 1, 4));
		bridge.SetActive(false);
		// Held as dynamic because the three managers are wired here only through their shared
		// field names.
		dynamic mm = Make("Mission").AddComponent<T>();
		mm.Mission_0_0 = new GameObject[] { t0, t1 };
		mm.CraneSpawnPoints = new Transform[spawns];
		for (int i = 0; i < spawns; i++) mm.CraneSpawnPoints[i] = Make("Spawn", null, new Vector3(10, 0, 0)).transform;
		mm.Crane = crane;
		mm.RedTexture = red;
		mm.GreetingsPanel = Make("Greetings");
		mm.WinPanel = Make("Win");
		mm.WinPanel.SetActive(false);
		return mm;
	}

	/// <summary>A car crane's hook hanging 2 below the arm's tip, with the grab script T.</summary>
	BB_HookPosition Hook<T>(dynamic mm) where T : MonoBehaviour, new()
	{
		// The tip is 2 above the hook at 20, matching above = 2.
		mover = Make("Tip", crane.transform, new Vector3(0, 22, 0)).transform;
		above = 2;
		GameObject hook = Make("Hook", null, new Vector3(0, 20, 0));
		// The trigger collider gives the grab script its contact calls.
		hook.AddComponent<Collider>().isTrigger = true;
		dynamic grab = hook.AddComponent<T>();
		grab.MM = mm;
		grab.BBH = hook.AddComponent<BB_HookPosition>();
		grab.BBH.CopySource = mover;
		return grab.BBH;
	}

	void HookTo(Vector3 position)
	{
		mover.position = position + Vector3.up * above;
		// Five frames let the hook reach the mover and the physics step report the contact.
		Run(0.1f);
	}

	/// <summary>Carries the mission's piece to the target, checking the hook's offset on the way.</summary>
	void Carry(dynamic mm, GameObject target, System.Func<float> offset, float height)
	{
		// Read first, since a placed piece is followed by a new one.
		GameObject piece = mm.SinglePiece;
		// A hook that touches the target carrying nothing places nothing.
		HookTo(target.transform.position);
		int current = mm.CurrentTarget;
		HookTo(piece.transform.position);
		Assert.Equal(current, mm.CurrentTarget);
		Assert.Equal(0, piece.layer);
		// A grabbed piece stays on layer 0 and sets the hook's offset to the given height.
		Assert.Equal(height, offset(), 3);
		HookTo(target.transform.position);
		// At the target, the piece snaps to it and moves to layer 13, the offset clears and
		// CurrentTarget steps by one.
		Near(target.transform.position, piece.transform.position);
		Assert.Equal(13, piece.layer);
		Assert.Equal(0, offset());
		Assert.Equal(current + 1, mm.CurrentTarget);
	}

	void CheckFirstTarget(GameObject piece)
	{
		Assert.True(t0.activeInHierarchy && t0.GetComponent<Collider>().isTrigger);
		Assert.Equal(14, t0.layer);
		Assert.Same(red, t0.GetComponent<Renderer>().material.mainTexture);
		Assert.Null(piece.GetComponent<Renderer>().material.mainTexture);
		Assert.False(t1.activeSelf);
	}

	/// <summary>The plain location's bridge 0, level 0, started.</summary>
	BB_MissionManager Plain(out BB_HookPosition hp)
	{
		BB_MissionManager mm = Mission<BB_MissionManager>(27, 0.5f, Vector3.zero, new Vector3(4, 2, 4));
		hp = Hook<BB_GrabPiece>(mm);
		Run(0.02f);
		return mm;
	}

	[Fact]
	public void PlainMissionWonThroughItsPiecesPaysTheMenusWallet()
	{
		// Starting the wallet at 100 lets the later menu show it plus the win's 500.
		PlayerPrefs.SetInt("Score", 100);
		BB_MissionManager mm = Plain(out BB_HookPosition hp);
		CheckFirstTarget(mm.SinglePiece);
		Near(new Vector3(10, 18, 0), mm.SinglePiece.transform.position);
		Carry(mm, t0, () => hp.Offset, 2);
		Assert.True(t1.activeSelf);
		Assert.Equal(14, t1.layer);
		Assert.False(mm.WinPanel.activeSelf);
		Carry(mm, t1, () => hp.Offset, 2);
		// Winning both targets stores 3 stars, shows the win panel and sets timeScale to 0.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStars0_0_0"));
		Assert.True(mm.WinPanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		mm.ButtonWinNext();
		Assert.Equal(0, Engine.SceneToLoad);
		// One more frame leaves no manager, so the menu's 600 comes from saved prefs.
		Engine.Frame(0.02f);
		Assert.Empty(Object.FindObjectsOfType(typeof(BB_MissionManager)));
		BB_menu menu = Menu();
		Run(0.02f);
		Assert.Equal("600", menu.moneyText.text);
	}

	[Fact]
	public void PlainWinOpensAStoredNextLevel()
	{
		PlayerPrefs.SetInt("LevelStars0_0_1", 4);
		BB_MissionManager mm = Plain(out BB_HookPosition hp);
		Carry(mm, t0, () => hp.Offset, 2);
		Carry(mm, t1, () => hp.Offset, 2);
		// The win sets a stored 4 for the next level to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("LevelStars0_0_1"));
	}

	[Fact]
	public void WinterMissionOpensTheNextLevelAndSavesBeforeLoadingIt()
	{
		PlayerPrefs.SetInt("LevelStars1_0_1", 4);
		BB_MissionManager_Winter mm = Mission<BB_MissionManager_Winter>(21, 0.5f, new Vector3(0, 200, 0), new Vector3(400, 100, 400));
		BB_HookPosition hp = Hook<BB_GrabPiece_Winter>(mm);
		Run(0.02f);
		CheckFirstTarget(mm.SinglePiece);
		// Each copy, the first too, is set off by its mesh centre.
		Near(new Vector3(10, 15.5f, 0), mm.SinglePiece.transform.position);
		Carry(mm, t0, () => hp.Offset, 0.75f);
		Near(new Vector3(10, 16.5f, 0), mm.SinglePiece.transform.position);
		Carry(mm, t1, () => hp.Offset, 0.75f);
		// Stars go under location 1's keys, and the win pays 500 to a wallet started at 0.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStars1_0_0"));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelStars1_0_1"));
		Assert.Equal(500, PlayerPrefs.GetInt("Score"));
		mm.ButtonWinNext();
		Assert.Equal(2, Engine.SceneToLoad);
		// After the in-memory prefs are wiped, the saved store still holds ChosenLevel 1, so the
		// save came before the load.
		PlayerPrefs.DeleteAll();
		Assert.Equal(1, PlayerPrefs.Load()["ChosenLevel"]);
	}

	[Fact]
	public void IslandsDerrickLevelCarriesPiecesFromTheBarge()
	{
		// Level 4 uses Mission_0_4 and barge place 4; here they reuse the same targets.
		PlayerPrefs.SetInt("ChosenLevel", 4);
		BB_MissionManager_Islands mm = Mission<BB_MissionManager_Islands>(5, 16, Vector3.zero, new Vector3(4, 200, 4));
		mm.Mission_0_4 = mm.Mission_0_0;
		mm.BargePlaces = new Transform[5];
		mm.BargePlaces[4] = Make("BargePlace", null, new Vector3(10, 8, 0)).transform;
		mm.Barge = Make("Barge", null, new Vector3(0, 7, 0));
		mm.StrangeCrane = Make("Derrick", null, new Vector3(30, 5, 0));
		mm.StrangeCrane.SetActive(false);
		mm.BB_DCC = mm.StrangeCrane.AddComponent<BB_DerekCraneControls>();
		// Empty arrays leave the derrick nothing to turn or scroll.
		mm.BB_DCC.Wheels = mm.BB_DCC.TracksLeft = mm.BB_DCC.TracksRight = new GameObject[0];
		mm.BB_DCC.Hook = Make("DerrickHook", null, new Vector3(30, 20, 0));
		mm.BB_DCC.Hook.AddComponent<Collider>().isTrigger = true;
		BB_GrabPiece_Islands grab = mm.BB_DCC.Hook.AddComponent<BB_GrabPiece_Islands>();
		grab.MM = mm;
		grab.BB_DCC = mm.BB_DCC;
		grab.BB_TCC = crane.AddComponent<BB_TowerCraneControls>();
		grab.CameraPlaceChildren = Make("CameraPlace", grab.transform).transform;
		mm.DerekCameraButton = Make("DerrickButton");
		mm.TowerCraneJoystick = Make("Joystick").AddComponent<RectTransform>();
		mm.CameraDerekDefault = Make("CameraDerrick", null, new Vector3(5, 5, 5)).transform;
		mm.Camer = Make("Camera");
		// The derrick hook is the mover and above stays 0, so HookTo places the hook directly.
		mover = grab.transform;
		Run(0.02f);
		// The first frame shows the derrick at (10, 0, 0) and hides the tower crane. It also moves
		// the joystick to x -1000, parents the camera to the derrick anchor, and sets the x limits
		// to 10 max and 11 min.
		Assert.True(mm.DerekLevel && mm.StrangeCrane.activeSelf && !crane.activeSelf);
		Near(new Vector3(10, 0, 0), mm.StrangeCrane.transform.position);
		Assert.Equal(-1000f, mm.TowerCraneJoystick.anchoredPosition.x);
		Assert.Same(mm.CameraDerekDefault, mm.Camer.transform.parent);
		Assert.Equal(10f, mm.BB_DCC.x_limit_Max);
		Assert.Equal(11f, mm.BB_DCC.x_limit_Min);
		CheckFirstTarget(mm.SinglePiece);
		// The piece moves with the barge, to (10, 12, 1).
		mm.Barge.transform.Translate(Vector3.forward, Space.World);
		Near(new Vector3(10, 12, 1), mm.SinglePiece.transform.position);
		// The first carry adds both cranes' offsets to 3, and leaves the camera place under the
		// hook.
		Carry(mm, t0, () => grab.BB_TCC.Offset + grab.BB_DCC.Offset, 3);
		Assert.Same(grab.transform, grab.CameraPlaceChildren.parent);
		// The barge is then moved to sit 10 below and 7 behind target 1; the second carry uses the
		// derrick's offset of 1.5 alone.
		Near(t1.transform.position + new Vector3(0, -10, -7), mm.Barge.transform.position);
		Carry(mm, t1, () => grab.BB_DCC.Offset, 1.5f);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStars2_0_4"));
	}
}
