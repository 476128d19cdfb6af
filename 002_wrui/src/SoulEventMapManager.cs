using System.Collections.Generic;

/// <summary>
/// The soul run's state: the soul missiles on the field, whether they fly through monsters, and
/// whether hearts are kept out of the shot table (EventMapManager).
/// </summary>
public class SoulEventMapManager
{
	static SoulEventMapManager instance;

	public bool isBlockHeart;
	public bool throughMonster;
	public List<SoulMissile> missileList = new List<SoulMissile>();

	public static SoulEventMapManager GetInstance()
	{
		if (instance == null)
		{
			instance = new SoulEventMapManager();
		}
		return instance;
	}

	public void AddMissile(SoulMissile missile)
	{
		missileList.Add(missile);
	}

	public void RemoveMissile(SoulMissile missile)
	{
		missileList.Remove(missile);
	}
}
