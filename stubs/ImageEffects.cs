// Stand-in for the Standard Assets' image effects: the base class with its material, and the
// distortion call of the twirl and the vortex, drawn through the engine stand-in's renderer.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;

	Material effectMaterial;

	/// <summary>Made from shader on first use, then kept.</summary>
	protected Material material
	{
		get
		{
			if (effectMaterial == null)
			{
				effectMaterial = new Material(shader);
			}
			return effectMaterial;
		}
	}
}

public static class ImageEffects
{
	/// <summary>Hands the angle, centre and radius to the material, and draws source into destination through it.</summary>
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle);
		material.SetVector("_Center", center);
		material.SetVector("_Radius", radius);
		Graphics.Blit(source, destination, material);
	}
}
