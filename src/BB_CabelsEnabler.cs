/*
 * Turns on each cable whose matching bridge part has a stored value of 3 and is still active; the
 * three arrays are matched by index.
 */
using UnityEngine;

public class BB_CabelsEnabler : MonoBehaviour
{
	public GameObject[] Cabels;

	public string[] BridgePartsReqsForCabels;

	public GameObject[] BridgePartsGO;

	private void Start()
	{
		// The 0.12 s delay is longer than the bridge disabler's 0.1 s, so when both start in the
		// same frame the parts it hides are already inactive here.
		base.Invoke("CheckCabels", 0.12f);
	}

	private void CheckCabels()
	{
		for (int i = 0; i < this.BridgePartsReqsForCabels.Length; i++)
		{
			if (PlayerPrefs.GetInt(this.BridgePartsReqsForCabels[i], 0) == 3 && this.BridgePartsGO[i].activeSelf)
			{
				this.Cabels[i].SetActive(true);
			}
		}
	}

	private void Update()
	{
	}
}
