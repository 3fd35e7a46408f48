/*
 * Each rendered frame is copied to the destination through the effect's material after textureRamp
 * is bound to its _RampTex property.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
public class ColorCorrectionEffect : ImageEffectBase
{
    void OnRenderImage (RenderTexture source, RenderTexture destination)
    {
        material.SetTexture("_RampTex", textureRamp);
        Graphics.Blit (source, destination, material);
    }

    public Texture textureRamp;
}
