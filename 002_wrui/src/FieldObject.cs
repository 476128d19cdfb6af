using UnityEngine;

/// <summary>
/// A thing drawn on the field (the player, rides, pets, effects): its height y, its animated
/// sprite with a tint, and a particle effect. RenderPosition and RenderColor put the values on the
/// object and its sprite.
/// </summary>
public class FieldObject : MonoBehaviour
{
	public float y;

	public float colorR = 1f;
	public float colorG = 1f;
	public float colorB = 1f;
	public float colorA = 1f;

	public tk2dAnimatedSprite ani;
	public ParticleSystem particle;

	public void RenderPosition()
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(pos.x, y, pos.z);
	}

	public void RenderColor()
	{
		ani.color = new Color(colorR, colorG, colorB, colorA);
	}
}
