/*
 * Drives the crane, hook, rope, camera and digger scripts through the Scene helpers. Each test
 * builds bare GameObjects and wires them into one component's fields. It then holds a
 * cross-platform axis, or calls a control method, for whole 0.02 s frames, and checks positions,
 * angles and scales. The expected numbers fix each control's speed per second and where it stops,
 * so retuning a speed or a limit means updating them here.
 */
using UnityEngine;
using Xunit;

/// <summary>The cranes, the hook, the rope, the camera and the digger, driven over frames.</summary>
public class CraneTests : Scene
{
	/// <summary>
	/// Callers pass layer 14 for a target and layer 13 for a placed piece, the layers MissionTests
	/// sees on shown targets and dropped pieces.
	/// </summary>
	static GameObject Box(Vector3 position, int layer)
	{
		GameObject go = Make("Box", null, position);
		go.AddComponent<Collider>();
		go.layer = layer;
		return go;
	}

	[Fact]
	public void TowerCraneTravelsTurnsAndKeepsItsHookInRange()
	{
		GameObject tower = Make("Tower", null, new Vector3(0, 50, 400));
		BB_TowerCraneControls tcc = tower.AddComponent<BB_TowerCraneControls>();
		tcc.TowerBase = Make("TowerBase", tower.transform);
		tcc.HookBase = Make("HookBase", tower.transform);
		tcc.Hook = Make("Hook", tower.transform, new Vector3(0, 20, 400));
		// One second at full axis moves the tower 10 along z. Five more seconds would reach 460,
		// yet it ends just past 416, so travel is capped there.
		Hold("Moving", 1, 1);
		Assert.Equal(410, tower.transform.position.z, 2);
		Hold("Moving", 1, 5);
		Assert.InRange(tower.transform.position.z, 416, 416.2f);
		// Horizontal2 turns TowerBase 40 degrees a second, read here as world yaw.
		Hold("Horizontal2", 1, 1);
		Assert.Equal(40, tcc.TowerBase.transform.rotation.eulerAngles.y, 2);
		// HookBase starts at the origin; two seconds of Vertical2 leave it between -7.2 and -7.
		Hold("Vertical2", 1, 2);
		Assert.InRange(tcc.HookBase.transform.position.y, -7.2f, -7f);
		// Ten seconds each way is more than the hook needs, so 41 and 13 are its top and bottom
		// heights from a start at 20.
		Hold("VerticalHookPosition", 1, 10);
		Assert.Equal(41, tcc.Hook.transform.position.y);
		Hold("VerticalHookPosition", -1, 10);
		Assert.Equal(13, tcc.Hook.transform.position.y);
		// A placed piece above the hook lifts it, unless a target lies below the crane.
		GameObject target = Box(new Vector3(0, 5, 416), 14);
		// This layer-13 box sits at y 14, just above the hook at 13, at the tower's z. The
		// layer-14 box at y 5 lies under the crane.
		Box(new Vector3(0, 14, 416.1f), 13);
		Run(1);
		Assert.Equal(13, tcc.Hook.transform.position.y);
		// Hiding the target is enough: within five frames the hook climbs above 13.5.
		target.SetActive(false);
		Run(0.1f);
		Assert.True(tcc.Hook.transform.position.y > 13.5f);
	}

	[Fact]
	public void DerrickCraneTravelsToItsLimitAndScrollsItsTracks()
	{
		// The derrick starts at its maximum x of 50, so positive Moving input carries it toward
		// the minimum of 45.
		GameObject derrick = Make("Derrick", null, new Vector3(50, 0, 0));
		BB_DerekCraneControls dcc = derrick.AddComponent<BB_DerekCraneControls>();
		dcc.x_limit_Min = 45;
		dcc.x_limit_Max = 50;
		dcc.Hook = Make("Hook", derrick.transform, new Vector3(50, 15, 0));
		dcc.Wheels = new GameObject[] { Make("Wheel", derrick.transform) };
		dcc.TracksRight = new GameObject[] { Make("Right", derrick.transform) };
		dcc.TracksLeft = new GameObject[] { Make("Left", derrick.transform) };
		// The tracks need MeshRenderers because their material's texture offset is what scrolls.
		dcc.TracksRight[0].AddComponent<MeshRenderer>();
		dcc.TracksLeft[0].AddComponent<MeshRenderer>();
		// One second of positive Moving has these effects: x falls from 50 to 49, the wheel turns
		// 40 degrees about z, and the tracks scroll opposite ways, right by -1 and left by +1 in
		// texture y.
		Hold("Moving", 1, 1);
		Assert.Equal(49, derrick.transform.position.x, 2);
		Assert.Equal(40, dcc.Wheels[0].transform.rotation.eulerAngles.z, 2);
		Assert.Equal(-1, dcc.TracksRight[0].GetComponent<MeshRenderer>().material.mainTextureOffset.y, 2);
		Assert.Equal(1, dcc.TracksLeft[0].GetComponent<MeshRenderer>().material.mainTextureOffset.y, 2);
		// Ten more seconds would pass 45, but x stops between 44.98 and 45, the minimum limit.
		Hold("Moving", 1, 10);
		Assert.InRange(derrick.transform.position.x, 44.98f, 45);
		// Three seconds up raise the hook from 15 to 24.6, which is 3.2 a second. Three seconds
		// down end at 10, not back at 15.
		Hold("VerticalHookPosition", 1, 3);
		Assert.Equal(24.6f, dcc.Hook.transform.position.y);
		Hold("VerticalHookPosition", -1, 3);
		Assert.Equal(10, dcc.Hook.transform.position.y);
	}

	[Fact]
	public void HookFollowsItsCableWithinLimitsAndRisesOverPlacedPieces()
	{
		GameObject tip = Make("Tip", null, new Vector3(0, 40, 0));
		BB_HookPosition hook = Make("Hook", null, new Vector3(0, 30, 0)).AddComponent<BB_HookPosition>();
		hook.CopySource = tip.transform;
		// The rope is the tip's child, and the derrick rope is a separate object two above the
		// hook, linked only by its Hook field.
		BB_TrosScaler rope = Make("Rope", tip.transform, new Vector3(0, 40, 0)).AddComponent<BB_TrosScaler>();
		rope.Hook = hook.gameObject;
		BB_DerekCraneTrosScaler derrickRope = Make("DerrickRope", null, new Vector3(0, 32, 0)).AddComponent<BB_DerekCraneTrosScaler>();
		derrickRope.Hook = hook.gameObject;
		// One frame after the tip moves sideways, the hook is at (5, 30, 0), still 10 below the
		// tip. The tip rope's z scale is 2.5 and the derrick rope's y scale is 20.2.
		tip.transform.position = new Vector3(5, 40, 0);
		Run(0.02f);
		Near(new Vector3(5, 30, 0), hook.transform.position);
		Assert.Equal(2.5f, rope.transform.localScale.z, 3);
		Assert.Equal(20.2f, derrickRope.transform.localScale.y, 3);
		GameObject placed = Box(new Vector3(5, 31, 0), 13);
		Run(0.1f);
		Assert.True(hook.transform.position.y > 31.5f);
		// With the piece hidden, negative input lengthens Distance to its cap of 35, and positive
		// input shortens it to 2.
		placed.SetActive(false);
		Hold("VerticalHookPosition", -1, 10);
		Assert.Equal(35, hook.Distance);
		Hold("VerticalHookPosition", 1, 10);
		Assert.Equal(2, hook.Distance);
	}

	[Fact]
	public void CarCraneTurnsItsBaseAndStopsItsArmAtTheLimits()
	{
		BB_CarCraneRotation crane = Make("CarCrane").AddComponent<BB_CarCraneRotation>();
		crane.BaseOfCrane = Make("Base", crane.transform).transform;
		crane.ArmOfCrane = Make("Arm", crane.BaseOfCrane).transform;
		Hold("Horizontal2", 1, 1);
		Assert.Equal(20, crane.BaseOfCrane.rotation.eulerAngles.y, 2);
		// Negative Vertical2 raises the arm's local y to about 70, where it stops. Positive input
		// brings it down to about 355, which is -5 since Unity reports angles in 0..360.
		Hold("Vertical2", -1, 10);
		Assert.InRange(crane.ArmOfCrane.localEulerAngles.y, 69.99f, 70.41f);
		Hold("Vertical2", 1, 10);
		Assert.InRange(crane.ArmOfCrane.localEulerAngles.y, 354.59f, 355.01f);
	}

	[Fact]
	public void CameraCyclesThroughItsAnchors()
	{
		BB_CameraSwitcher switcher = Make("Switcher").AddComponent<BB_CameraSwitcher>();
		switcher.Camer = Make("Camera");
		switcher.CameraPositions = new Transform[3];
		for (int i = 0; i < 3; i++) switcher.CameraPositions[i] = Make("Anchor", null, new Vector3(i, 10, 0)).transform;
		switcher.CameraPositions[2].Rotate(0, 90, 0);
		// After one frame, each press moves the camera to the next anchor in turn (1, 2, then back
		// to 0), making it the anchor's child at the anchor's position.
		Run(0.02f);
		foreach (int anchor in new int[] { 1, 2, 0 })
		{
			switcher.Button_Camera();
			Assert.Same(switcher.CameraPositions[anchor], switcher.Camer.transform.parent);
			Near(new Vector3(anchor, 10, 0), switcher.Camer.transform.position);
		}
	}

	[Fact]
	public void BuildingCraneMovesEachPartWithinItsLimits()
	{
		// The parts are nested so each local angle is checked apart from the parts above it. The
		// rope hangs from the hook base.
		GameObject crane = Make("BuildingCrane");
		BuildingCraneControl bcc = crane.AddComponent<BuildingCraneControl>();
		bcc.baseCrane = Make("Base", crane.transform);
		bcc.platformCrane = Make("Platform", bcc.baseCrane.transform);
		bcc.hookBase = Make("HookBase", bcc.platformCrane.transform);
		bcc.hook = Make("Hook", bcc.hookBase.transform);
		bcc.hookRope = Make("Rope", bcc.hookBase.transform);
		bcc.baseMoves = new GameObject[] { Make("Stop", null, new Vector3(10, 0, 0)) };
		bcc.speedRotBase = 30;
		bcc.speedMoveBase = 5;
		bcc.speedMoveHook = 1;
		bcc.minRopeScale = 0.5f;
		bcc.maxRopeScale = 3;
		bcc.minangle = -20;
		bcc.maxangle = 60;
		bcc.minanglea = -30;
		Run(0.02f);
		// Each Set value keeps acting every frame until it is set back to 0. At speed 1 the rope
		// scale reaches its cap of 3 within four seconds, and falls near its floor of 0.5 on the
		// way back.
		bcc.SetHook(1);
		Run(4);
		Assert.InRange(bcc.hookRope.transform.localScale.y, 2.97f, 3);
		bcc.SetHook(-1);
		Run(4);
		Assert.InRange(bcc.hookRope.transform.localScale.y, 0.49f, 0.53f);
		bcc.SetHook(0);
		bcc.SetBase(1);
		Run(1);
		// The base turns 30 degrees a second.
		Assert.Equal(30, bcc.baseCrane.transform.localEulerAngles.y, 2);
		bcc.SetBase(0);
		bcc.SetCrane(1);
		Run(4);
		Assert.InRange(bcc.platformCrane.transform.localEulerAngles.x, 59.4f, 60);
		// Held past the lower limits, the platform and the hook base stop inside them.
		bcc.SetCrane(-1);
		bcc.SetHookBase(-1);
		Run(4);
		bcc.SetCrane(0);
		bcc.SetHookBase(0);
		// Unity reports -20 as 340 and -30 as 330, the minangle and minanglea limits.
		Assert.InRange(bcc.platformCrane.transform.localEulerAngles.x, 340, 340.6f);
		Assert.InRange(bcc.hookBase.transform.localEulerAngles.y, 330, 330.6f);
		// MoveBase is called directly rather than by frames. Fifty calls move the base 5 toward
		// the stop, 0.1 each; a hundred more would carry it 10 further, yet it ends at the stop.
		for (int i = 0; i < 50; i++) bcc.MoveBase(0);
		Near(new Vector3(5, 0, 0), bcc.baseCrane.transform.position);
		for (int i = 0; i < 100; i++) bcc.MoveBase(0);
		Near(new Vector3(10, 0, 0), bcc.baseCrane.transform.position);
	}

	[Fact]
	public void BucketFillsOnlyInADiggingPlace()
	{
		GameObject digger = Make("Digger");
		digger.AddComponent<Main>();
		Bucket bucket = Make("Bucket", digger.transform).AddComponent<Bucket>();
		bucket.gameObject.AddComponent<Collider>();
		bucket.ground_model = Make("Ground", bucket.transform);
		bucket.ground_model.SetActive(false);
		// This trigger has no DiggingPlace tag, so entering it must not count as a place to dig.
		GameObject water = Make("Water", null, new Vector3(0, 0, 10));
		water.AddComponent<Collider>().isTrigger = true;
		GameObject place = Make("Place", null, new Vector3(0, 0, 20));
		place.AddComponent<Collider>().isTrigger = true;
		place.tag = "DiggingPlace";
		digger.transform.position = new Vector3(0, 0, 10);
		Run(0.1f);
		Assert.False(bucket.in_place || bucket.ground_model.activeSelf);
		digger.transform.position = new Vector3(0, 0, 20);
		Run(0.1f);
		Assert.True(bucket.in_place && bucket.ground_model.activeSelf);
		// Leaving the place clears in_place within one frame.
		digger.transform.position = Vector3.zero;
		Run(0.02f);
		Assert.False(bucket.in_place);
	}
}
