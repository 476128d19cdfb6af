/// <summary>
/// The abilities shown as gauges in the run's HUD (UIAbilityManager). No code here names one.
/// </summary>
public enum ABILITY_TYPE
{
}
