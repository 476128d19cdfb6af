/// <summary>
/// The buffs shown as icons in the run's HUD (UIBuffIconManager).
/// </summary>
public enum BUFF_TYPE
{
	IGNORE_TORNADO,
}
