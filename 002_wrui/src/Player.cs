/// <summary>
/// The runner.
/// </summary>
public class Player : FieldObject
{
	/// <summary>
	/// Keeps the runner seated on its ride: the runner is drawn at its height every frame.
	/// </summary>
	public void UpdateVehicleMarginPos()
	{
		RenderPosition();
	}
}
