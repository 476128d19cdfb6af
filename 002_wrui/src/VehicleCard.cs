using System.Collections.Generic;

/// <summary>
/// One of the game's rides as the run bonuses and the play setting read it: its code, whether the
/// player owns it (unlock), its level, the skills learned, the level of its last skill, and its
/// grade for recommending it (recommendGradeValue, its evolution level).
/// </summary>
public class VehicleCard
{
	public string code;
	public bool unlock;
	public int level;
	public List<int> skill = new List<int>();
	public int lastSkillLevel;
	public int recommendGradeValue;
}
