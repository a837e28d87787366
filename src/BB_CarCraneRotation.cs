/*
 * Each frame turns the crane base about world up from one input axis and tilts the arm from
 * another, tracking the arm's angle to keep it between 5 and 80 degrees.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class BB_CarCraneRotation : MonoBehaviour
{
	public Transform BaseOfCrane;

	public Transform ArmOfCrane;

	private float LimitMax = 80f;

	private float LimitMin = 5f;

	private float CurrentPos = 10f;

	private void Start()
	{
	}

	private void Update()
	{
		this.BaseOfCrane.Rotate(Vector3.up * CrossPlatformInputManager.GetAxis("Horizontal2") * Time.deltaTime * 20f, Space.World);
		float axis = -CrossPlatformInputManager.GetAxis("Vertical2");
		// Only movement toward a limit is blocked, so the arm can always move back; one frame can
		// carry it a little past the limit.
		if ((this.CurrentPos < this.LimitMax && axis > 0f) || (this.CurrentPos > this.LimitMin && axis < 0f))
		{
			this.ArmOfCrane.Rotate(Vector3.up * axis * Time.deltaTime * 20f, Space.Self);
			this.CurrentPos += axis * 20f * Time.deltaTime;
		}
	}
}
