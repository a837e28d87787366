/*
 * Passes the camera image through ImageEffects.RenderDistortion with this effect's angle, center
 * and radius, in edit and play mode.
 */
using UnityEngine;

[ExecuteInEditMode, AddComponentMenu("Image Effects/Twirl")]
public class TwirlEffect : ImageEffectBase
{
	public Vector2 radius = new Vector2(0.3f, 0.3f);
	public float angle = 50f;
	public Vector2 center = new Vector2(0.5f, 0.5f);

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		ImageEffects.RenderDistortion(this.material, source, destination, angle, center, radius);
	}
}
