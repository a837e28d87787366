using UnityEngine;

public class Resizer : MonoBehaviour
{
	public GameObject[] btn;

	private Vector3[] vbtn;

	private float cw;

	private float ch;

	private float ck;

	public float w = 4f;

	public float h = 3f;

	private float k = 1f;

	/// <summary>
	/// Scales each button's x by screen aspect over design aspect. With w:h 4:3 on a 16:9 screen, x
	/// is multiplied by 1.78 / 1.33 ≈ 1.33.
	/// </summary>
	public void ResizeGUI()
	{
		this.k = this.w / this.h;
		this.cw = Screen.width;
		this.ch = Screen.height;
		this.ck = this.cw / this.ch;
		for (int i = 0; i < this.btn.Length; i++)
		{
			this.btn[i].transform.position = new Vector3(this.vbtn[i].x * this.ck / this.k, this.vbtn[i].y, this.vbtn[i].z);
		}
	}

	public void Awake()
	{
		this.vbtn = new Vector3[this.btn.Length];
		for (int i = 0; i < this.btn.Length; i++)
		{
			// Positions are captured once, so repeated resizes scale from the originals and do not
			// compound.
			this.vbtn[i] = this.btn[i].transform.position;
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
