/*
 * Stretches button positions sideways to fit the screen's aspect ratio. Awake records each
 * button's starting position, and ResizeGUI scales x by the screen aspect over the w/h design
 * aspect.
 */
using UnityEngine;

public class Resizer : MonoBehaviour
{
	public GameObject[] btn;

	private Vector3[] btnPositions;

	private float screenWidth;

	private float screenHeight;

	private float screenAspect;

	public float w = 4f;

	public float h = 3f;

	private float designAspect = 1f;

	public void ResizeGUI()
	{
		this.designAspect = this.w / this.h;
		this.screenWidth = Screen.width;
		this.screenHeight = Screen.height;
		this.screenAspect = this.screenWidth / this.screenHeight;
		for (int i = 0; i < this.btn.Length; i++)
		{
			// Scaling starts from the stored originals, so repeat calls do not compound; for
			// example, on 16:9 with a 4:3 design a button at x = 3 moves to 4.
			this.btn[i].transform.position = new Vector3(this.btnPositions[i].x * this.screenAspect / this.designAspect, this.btnPositions[i].y, this.btnPositions[i].z);
		}
	}

	public void Awake()
	{
		this.btnPositions = new Vector3[this.btn.Length];
		for (int i = 0; i < this.btn.Length; i++)
		{
			this.btnPositions[i] = this.btn[i].transform.position;
		}
		this.ResizeGUI();
	}

	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.U))
		{
			this.ResizeGUI();
		}
	}
}
