using UnityEngine;

/// <summary>
/// Paints a vehicle in the colour chosen in the menu, stored as "selectedcolor_vehicle_id={id}".
/// </summary>
public class ColorizeVehicle : MonoBehaviour
{
	public int vehicle_id;

	public Renderer[] renderers;

	// Four colours a vehicle, in the order of its colour buttons.
	public Color[] colors = new Color[4];

	public void SetColors()
	{
		int color = PlayerPrefs.GetInt("selectedcolor_vehicle_id=" + vehicle_id, 0);
		for (int i = 0; i < renderers.Length; i++)
		{
			renderers[i].material.color = colors[color];
		}
	}
}
