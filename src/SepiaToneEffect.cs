/*
 * Copies the camera image to the output through the base class material, in the editor as well as
 * in play.
 */
using UnityEngine;

[ExecuteInEditMode, AddComponentMenu("Image Effects/Sepia Tone")]
public class SepiaToneEffect : ImageEffectBase
{
	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		Graphics.Blit(source, destination, material);
	}
}
