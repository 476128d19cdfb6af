using UnityEngine;

/// <summary>
/// A thing drawn on the field (the player, rides, pets, tornados, the boss, effects): its place x,
/// y, z with its step dx, its kind (type), its scale, its animated sprite with a tint, a particle
/// effect, and the hit boxes of its bodies. RenderPosition, RenderScale and RenderColor put the
/// values on the object and its sprite.
/// </summary>
public class FieldObject : MonoBehaviour
{
	public float x;
	public float y;
	public float z;
	public float dx;
	public string type;

	public float scaleX = 1f;
	public float scaleY = 1f;

	public float colorR = 1f;
	public float colorG = 1f;
	public float colorB = 1f;
	public float colorA = 1f;

	public tk2dAnimatedSprite ani;
	public ParticleSystem particle;

	/// <summary>
	/// Whether the object is in the air.
	/// </summary>
	public Xbool isAir = new Xbool();

	/// <summary>
	/// The hit boxes of the object's bodies, from its place (x, y) at scale 1; SetBodyIndex picks the
	/// one in use (1 is the player's big body).
	/// </summary>
	public Rect[] bodies = new Rect[2];
	int bodyIndex;

	protected Main main
	{
		get { return Main.GetInstance(); }
	}

	public void RenderPosition()
	{
		transform.localPosition = new Vector3(x, y, z);
	}

	public void RenderScale(float scale)
	{
		transform.localScale = new Vector3(scaleX * scale, scaleY * scale, 1f);
	}

	public void RenderColor()
	{
		ani.color = new Color(colorR, colorG, colorB, colorA);
	}

	public void ResetColor()
	{
		colorR = 1f;
		colorG = 1f;
		colorB = 1f;
		colorA = 1f;
		RenderColor();
	}

	public void SetBodyIndex(int index)
	{
		bodyIndex = index;
	}

	/// <summary>
	/// The body in use, placed and scaled on the field.
	/// </summary>
	Rect body
	{
		get
		{
			Rect b = bodies[bodyIndex];
			return new Rect(x + b.x * scaleX, y + b.y * scaleY, b.width * scaleX, b.height * scaleY);
		}
	}

	public float body_center_x
	{
		get { return body.x + body.width / 2f; }
	}

	public float body_center_y
	{
		get { return body.y + body.height / 2f; }
	}

	/// <summary>
	/// True when the bodies in use of the two objects overlap.
	/// </summary>
	public bool HitTest(FieldObject other)
	{
		Rect a = body;
		Rect b = other.body;
		return a.x < b.x + b.width && b.x < a.x + a.width && a.y < b.y + b.height && b.y < a.y + a.height;
	}
}
