/*
 * Scales the cable's y to the height gap down to the hook, times multiplier, with x and z fixed.
 */
using UnityEngine;

public class BB_DerekCraneTrosScaler : MonoBehaviour
{
	public GameObject Hook;

	public float multiplier = 10.1f;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.localScale = new Vector3(7.18f, this.multiplier * (base.transform.position.y - this.Hook.transform.position.y), 7.18f);
	}
}
