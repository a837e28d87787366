/*
 * Drives the crane from input axes by raising and lowering the hook within heights 10 to 24.6,
 * sliding the crane along x within set limits, spinning the wheels and scrolling the track
 * textures. Each frame it also casts rays that lift the hook when layer-13 colliders are above a
 * point Offset below it, unless a layer-14 collider lies under the crane.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class BB_DerekCraneControls : MonoBehaviour
{
	public GameObject[] Wheels;

	public GameObject[] TracksRight;

	public GameObject[] TracksLeft;

	public GameObject Hook;

	public float x_limit_Max;

	public float x_limit_Min;

	private float Moving;

	private float VertHook;

	public float Offset;

	private bool PlacedPiece;

	private void Start()
	{
	}

	private void Update()
	{
		this.VertHook = CrossPlatformInputManager.GetAxis("VerticalHookPosition");
		// Input that pushes past a bound is ignored; the clamp further down still corrects
		// overshoot from this step or from the automatic lift.
		if ((this.VertHook > 0f && this.Hook.transform.position.y < 24.6f) || (this.VertHook < 0f && this.Hook.transform.position.y > 10f))
		{
			this.Hook.transform.Translate(Vector3.up * this.VertHook * Time.deltaTime * 10f, Space.World);
		}
		// hitsMin starts Offset units below the hook and looks up, while hitsMax looks down from
		// the crane itself, both out to 100 units.
		RaycastHit[] hitsMin = Physics.RaycastAll(this.Hook.transform.position - Vector3.up * this.Offset, Vector3.up, 100f);
		RaycastHit[] hitsMax = Physics.RaycastAll(base.transform.position, Vector3.down, 100f);
		// The flag is reset every frame so it reflects only this frame's downward hits.
		this.PlacedPiece = false;
		for (int i = 0; i < hitsMax.Length; i++)
		{
			if (hitsMax[i].collider.gameObject.layer == 14)
			{
				this.PlacedPiece = true;
			}
		}
		for (int i = 0; i < hitsMin.Length; i++)
		{
			// The lift is applied once per layer-13 hit, so two such colliders double the rise
			// speed.
			if (hitsMin[i].collider.gameObject.layer == 13 && !this.PlacedPiece)
			{
				this.Hook.transform.Translate(Vector3.up * 10f * Time.deltaTime, Space.World);
			}
		}
		// Clamping after all movement keeps the hook between 10 and 24.6 whatever the input and
		// lift did.
		if (this.Hook.transform.position.y > 24.6f)
		{
			this.Hook.transform.position = new Vector3(this.Hook.transform.position.x, 24.6f, this.Hook.transform.position.z);
		}
		if (this.Hook.transform.position.y < 10f)
		{
			this.Hook.transform.position = new Vector3(this.Hook.transform.position.x, 10f, this.Hook.transform.position.z);
		}
		this.Moving = CrossPlatformInputManager.GetAxis("Moving");
		// A positive Moving value travels toward negative x, so it is checked against x_limit_Min,
		// and a negative value against x_limit_Max.
		if ((this.Moving > 0f && base.transform.position.x > this.x_limit_Min) || (this.Moving < 0f && base.transform.position.x < this.x_limit_Max))
		{
			base.transform.Translate(Vector3.left * this.Moving * Time.deltaTime, Space.World);
		}
		for (int i = 0; i < this.Wheels.Length; i++)
		{
			this.Wheels[i].transform.Rotate(Vector3.forward * this.Moving * Time.deltaTime * 40f, Space.World);
		}
		// TracksLeft is looped with the right-side count, so it needs at least as many entries;
		// the two sides scroll in opposite directions.
		for (int i = 0; i < this.TracksRight.Length; i++)
		{
			this.TracksRight[i].GetComponent<MeshRenderer>().material.mainTextureOffset -= new Vector2(0f, this.Moving * Time.deltaTime);
			this.TracksLeft[i].GetComponent<MeshRenderer>().material.mainTextureOffset += new Vector2(0f, this.Moving * Time.deltaTime);
		}
	}
}
