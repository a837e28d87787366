/*
 * Each frame shows both buttons while any listed menu is active and hides them otherwise; null
 * menu entries are skipped.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour
{
	public GameObject[] menu;

	public GameObject btn1;

	public GameObject btn2;

	private bool anyMenuActive;

	private int i;

	private void Update()
	{
		this.anyMenuActive = false;
		foreach (GameObject menuEntry in this.menu)
		{
			if (menuEntry != null && menuEntry.activeSelf)
			{
				this.anyMenuActive = true;
			}
		}
		if (this.anyMenuActive)
		{
			// SetActive is only called when the state actually changes.
			if (!this.btn1.activeSelf)
			{
				this.btn1.SetActive(true);
			}
			if (!this.btn2.activeSelf)
			{
				this.btn2.SetActive(true);
			}
		}
		else
		{
			if (this.btn1.activeSelf)
			{
				this.btn1.SetActive(false);
			}
			if (this.btn2.activeSelf)
			{
				this.btn2.SetActive(false);
			}
		}
	}
}
