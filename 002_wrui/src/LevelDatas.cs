using System;
using Random = UnityEngine.Random;
using UnityEngine;

/// <summary>
/// Singleton that turns a vehicle's stored skills and level into a LevelInfo of run bonuses.
/// </summary>
public class LevelDatas : MonoBehaviour
{
	const int		EVOL_LEVEL					=	25;
	const int		MAX_LEVEL					=	99;

	private static LevelDatas	instance	=	null;
	
	// Use this for initialization
	void Start()
	{
		LevelDatas.instance		=	this;
	}

	public static LevelDatas			GetInstance()	{	return (instance);									}
	
	// Judge levelup of the player's vehicle (evolved when its evolution level is positive)
	public bool	CanLevelUpVehicle()
	{
		string code = PlayerInfo.GetInstance().vehicle;
		return CanLevelUpVehicle(code, 0 < PlayerInfo.GetInstance().GetEvolutionVehicleLevel(code));
	}

	// Judge levelup
	public bool	CanLevelUpVehicle(string vehicleCode_p, bool _isEvolution)
	{
		if(!string.IsNullOrEmpty(vehicleCode_p) == true)
		{
			int level = PlayerInfo.GetInstance().GetVehicleLevel(vehicleCode_p);
			if(_isEvolution == true)
			{
				// An evolved vehicle can climb to 98 and then level once more to reach MAX_LEVEL.
				return level < MAX_LEVEL;				
			}
			else
			{
				// A vehicle that has not evolved stops leveling once it reaches EVOL_LEVEL.
				return level < EVOL_LEVEL;
			}
		}

		return false;
	}

	// Get Level Info Current
	public LevelInfo	GetLevelInfoNowVehicle()
	{
		PlayerInfo player = PlayerInfo.GetInstance();
		
		// With no vehicle selected, this returns a LevelInfo with zeroed fields rather than the
		// base values.
		if(player.vehicle == string.Empty)	return new LevelInfo();
		return GetLevelInfoVehicle(player.vehicle);
	}

	// Get Next Level Info Vehicle
	public LevelInfo	GetNextLevelInfoVehicle(string code_p)
	{	
		if(string.IsNullOrEmpty(code_p) == true)	return null;
		// Any positive evolution level counts as evolved, which lifts the level cap.
		bool isEvolution = 0 < PlayerInfo.GetInstance().GetEvolutionVehicleLevel(code_p);
		// Null means the vehicle is already at its cap, so callers must handle a missing next
		// level.
		if(CanLevelUpVehicle(code_p, isEvolution) == false)			return null;
		
		return GetLevelInfoVehicle(code_p, 1);
	}
	
	// Get Level Info Vehicle (addedLevel levels above the vehicle's own; -1 for none)
	public LevelInfo	GetLevelInfoVehicle(string vehicleCode_p, int addedLevel = -1)
	{
		LevelInfo info = new LevelInfo();
		info.InitToBase();

		if(string.IsNullOrEmpty(vehicleCode_p) == true)	return info;

		VehicleCard vehicle = PlayerInfo.GetInstance().GetVehicleCard(vehicleCode_p);

		info.AdditionSkillInfo(vehicle.skill, vehicle.lastSkillLevel, vehicle.level + (addedLevel > 0 ? addedLevel : 0));

		return info;
	}
}
