/*
 * Moves a camera object through a list of preset anchors, one per button press, copying each
 * anchor's pose and parenting the camera to it so it follows that anchor.
 */
using UnityEngine;

public class BB_CameraSwitcher : MonoBehaviour
{
	public Transform[] CameraPositions;

	public GameObject Camer;

	private int CurrentCamera;

	private void Start()
	{
	}

	public void Button_Camera()
	{
		Debug.Log("Camera changed!");
		// The index wraps after the last preset, so with 3 positions the presses go 1, 2, 0.
		if (this.CurrentCamera < this.CameraPositions.Length - 1)
		{
			this.CurrentCamera++;
		}
		else
		{
			this.CurrentCamera = 0;
		}
		this.Camer.transform.position = this.CameraPositions[this.CurrentCamera].position;
		this.Camer.transform.rotation = this.CameraPositions[this.CurrentCamera].rotation;
		this.Camer.transform.SetParent(this.CameraPositions[this.CurrentCamera]);
	}

	private void Update()
	{
	}
}
