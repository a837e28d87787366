/*
 * Lets the hook carry one piece: touching the mission's current piece parents it below the hook,
 * and touching the current target while carrying snaps the piece onto it and reports placement.
 */
using UnityEngine;

public class BB_GrabPiece : MonoBehaviour
{
	public BB_MissionManager MM;

	private bool GrabSomething;

	public BB_HookPosition BBH;

	private void Start()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == this.MM.SinglePiece)
		{
			Debug.Log("Finally I grab " + other);
			this.MM.SinglePiece.transform.position = base.transform.position + Vector3.down;
			this.MM.SinglePiece.transform.SetParent(base.transform);
			this.GrabSomething = true;
			// Offset is the carried mesh's local bounds height and goes back to 0 after release.
			this.BBH.Offset = this.MM.SinglePiece.GetComponent<MeshFilter>().mesh.bounds.size.y;
			// The piece is layer 0 while carried; on placing, both it and the target become layer
			// 13.
			this.MM.SinglePiece.layer = 0;
		}
		if (other.gameObject == this.MM.Targets[this.MM.CurrentTarget] && this.GrabSomething)
		{
			base.transform.DetachChildren();
			this.MM.SinglePiece.transform.position = other.transform.position;
			this.MM.SinglePiece.transform.rotation = other.transform.rotation;
			this.GrabSomething = false;
			this.MM.SinglePiece.layer = 13;
			this.MM.PiecePlaced();
			this.BBH.Offset = 0f;
			other.gameObject.layer = 13;
		}
	}

	private void Update()
	{
	}
}
