using UnityEngine;

/// <summary>
/// The digging machine, above its bucket. Bucket calls Dig while it stays in a digging place.
/// </summary>
public class Main : MonoBehaviour
{
	public void Dig(GameObject bucket)
	{
		Bucket b = bucket.GetComponent<Bucket>();
		if (b.in_place)
		{
			// The bucket comes out full.
			b.ground_model.SetActive(true);
		}
	}
}
