/// <summary>
/// The kinds of run whose play setting is checked before the run (PlaySettingManager); the name is
/// also the key under which "not again today" is kept on the device. RIDE_SP is the ride's skill
/// notice.
/// </summary>
public enum PS_TYPE
{
	STAGE,
	TOURNAMENT,
	CHAMPIONSHIP,
	RIDE_SP,
}
