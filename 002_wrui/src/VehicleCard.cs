using System.Collections.Generic;

/// <summary>
/// One of the player's rides as the run bonuses read it: its level, the skills learned and the
/// level of its last skill.
/// </summary>
public class VehicleCard
{
	public int level;
	public List<int> skill = new List<int>();
	public int lastSkillLevel;
}
