/*
 * Each rendered frame, binds textureRamp to the material's _RampTex property and blits the source
 * image through the inherited material to the destination.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Color Correction (Ramp)")]
[ExecuteInEditMode]
public class ColorCorrectionEffect : ImageEffectBase
{
    public Texture textureRamp;

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material.SetTexture("_RampTex", textureRamp);
        Graphics.Blit(source, destination, material);
    }
}
