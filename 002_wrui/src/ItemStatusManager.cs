/// <summary>
/// Which of the run's items are working now (Main.itemStatusManager).
/// </summary>
public class ItemStatusManager
{
	public bool isSprintOn;
	public bool isRocketOn;
	public bool isGhostOn;
}
