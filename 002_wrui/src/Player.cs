/// <summary>
/// The runner.
/// </summary>
public class Player : FieldObject
{
	public bool isDied;
	public bool isDash;
	public bool isBig;

	/// <summary>
	/// The runner's speed, and the x it keeps on the screen while the field scrolls.
	/// </summary>
	public float speed;
	public float baseX;

	/// <summary>
	/// Tornados the runner may pass unharmed in this run, and how many it has passed.
	/// </summary>
	public int maxIgnoreTornadoCount;
	public int curIgnoreTornadoCount;

	/// <summary>
	/// Keeps the runner seated on its ride: the runner is drawn at its height every frame.
	/// </summary>
	public void UpdateVehicleMarginPos()
	{
		RenderPosition();
	}

	/// <summary>
	/// A dashing or big runner is not hurt by what it hits: it crushes it.
	/// </summary>
	public bool CanDie()
	{
		return !isDash && !isBig;
	}

	/// <summary>
	/// The runner jumps: it leaves the ground.
	/// </summary>
	public void Jump()
	{
		isAir.Set(true);
	}

	/// <summary>
	/// A tornado caught the runner: the run's runner dies.
	/// </summary>
	public void TornadoDieStart()
	{
		isDied = true;
	}
}
