/// <summary>
/// Maths on whole degrees.
/// </summary>
public class MathDatas
{
	/// <summary>
	/// The sine of an angle in degrees.
	/// </summary>
	public static float Sin(int degree)
	{
		return (float)System.Math.Sin(degree * System.Math.PI / 180.0);
	}
}
