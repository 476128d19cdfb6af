/*
 * Picks one daily mission on first request and caches it in a static field, then checks the
 * current run's statistics against it. GetTodayMission takes the completion state from PlayerInfo.
 * It then chooses a random type from 0 to 4, loads that type's title and content text, and chooses
 * a random level from 0 to 4 that indexes a five-entry target table. The cached instance is built
 * only when it is null, so later calls return the same mission. CheckComplete returns true only on
 * the call that switches the mission from incomplete to complete.
 */
using UnityEngine;
using JsonFx.Json;
using JsonFx.Json.Resolvers;
using JsonFx.Serialization.Resolvers;

public class MissionData_old {
	/// <summary>
	/// These type codes are the values 0 to 4, matching the range produced for missionType.
	/// </summary>
	public const int MISSION_TYPE_SCORE = 0;
	public const int MISSION_TYPE_DISTANCE = 1;
	public const int MISSION_TYPE_MONSTER = 2;
	public const int MISSION_TYPE_BONUS = 3;
	public const int MISSION_TYPE_WINGCOIN = 4;

	/// <summary>
	/// Shared by GetTodayMission and CheckComplete.
	/// </summary>
	static MissionData_old _todayMission;
	public int missionType;
	public int missionLevel;
	public string title;
	public string content;
	public int targetValue;
	public bool isComplete;

	public MissionData_old() {
		isComplete = false;
	}

	public static MissionData_old GetTodayMission() {
		if(_todayMission == null) {
			_todayMission = new MissionData_old();

			//당일 미션 갱신
			PlayerInfo playerInfo = PlayerInfo.GetInstance();
			// When today's mission is not available, it starts as complete, so CheckComplete never
			// reports it.
			if(!playerInfo.isAvailableTodayMission) {
				_todayMission.isComplete = true;
			} else {
				_todayMission.isComplete = false;
			}

			// The int overload of Random.Range excludes its maximum, so the type is 0 to 4 and the
			// default branch cannot be reached from here.
			_todayMission.missionType = Random.Range(0,5);

			int[] targetValues;
			switch(_todayMission.missionType) {
			case MISSION_TYPE_SCORE:
				targetValues = new int[]{4000, 7000, 13000, 19000, 25000};
				_todayMission.title = TextDatas.GetInstance().GetString("MISSION_TITLE_TYPE0");
				_todayMission.content = TextDatas.GetInstance().GetString("MISSION_CONTENT_TYPE0");
				break;
			case MISSION_TYPE_DISTANCE:
				targetValues = new int[]{300, 500, 1000, 1500, 2000};
				_todayMission.title = TextDatas.GetInstance().GetString("MISSION_TITLE_TYPE1");
				_todayMission.content = TextDatas.GetInstance().GetString("MISSION_CONTENT_TYPE1");
				break;
			case MISSION_TYPE_MONSTER:
				targetValues = new int[]{10, 20, 30, 40, 50};
				_todayMission.title = TextDatas.GetInstance().GetString("MISSION_TITLE_TYPE2");
				_todayMission.content = TextDatas.GetInstance().GetString("MISSION_CONTENT_TYPE2");
				break;
			case MISSION_TYPE_BONUS:
				targetValues = new int[]{15, 30, 45, 60, 80};
				_todayMission.title = TextDatas.GetInstance().GetString("MISSION_TITLE_TYPE3");
				_todayMission.content = TextDatas.GetInstance().GetString("MISSION_CONTENT_TYPE3");
				break;
			case MISSION_TYPE_WINGCOIN:
				targetValues = new int[]{5, 10, 15, 20, 25};
				_todayMission.title = TextDatas.GetInstance().GetString("MISSION_TITLE_TYPE4");
				_todayMission.content = TextDatas.GetInstance().GetString("MISSION_CONTENT_TYPE4");
				break;
			default :
				targetValues = new int[]{0, 0, 0, 0, 0};
				_todayMission.title = string.Empty;
				_todayMission.content = string.Empty;
				break;
			}
			// The level indexes a five-entry array. For example, the distance type at level 2
			// gives a target of 1000.
			_todayMission.missionLevel = Random.Range(0,5);
			_todayMission.targetValue =  targetValues[_todayMission.missionLevel];
		}

		return _todayMission;
	}

	public static bool CheckComplete() {
		// In offline mode the method returns false without reading or changing the mission.
		if(NetworkManager.GetInstance().IsOfflineMode())
			return false;

		// Set only when this call changes isComplete, so a mission that is already complete always
		// yields false.
		bool isModify = false;

		MissionData_old todayMission = GetTodayMission();

		if(!todayMission.isComplete) {
			switch(todayMission.missionType) {
			case MISSION_TYPE_SCORE:
				int score = GameData.GetTotalScore();
				
				if(todayMission.targetValue <= score) {
					todayMission.isComplete = true;
					isModify = true;
				}
				break;
			case MISSION_TYPE_DISTANCE:
				// The distance is truncated to an int and then divided by 10. For example, 5049.7
				// becomes 5049 and then 504, which meets a target of 500.
				int distance = ((int)GameData.distance) / 10;
				
				if(todayMission.targetValue <= distance) {
					todayMission.isComplete = true;
					isModify = true;
				}
				break;
			case MISSION_TYPE_MONSTER:
				int killMonster = GameData.number_KilledMonster;
				
				if(todayMission.targetValue <= killMonster) {
					todayMission.isComplete = true;
					isModify = true;
				}
				break;
			case MISSION_TYPE_BONUS:
				int bonusCount = GameData.number_StarComboBonus;
				
				if(todayMission.targetValue <= bonusCount) {
					todayMission.isComplete = true;
					isModify = true;
				}
				break;
			case MISSION_TYPE_WINGCOIN:
				int wingCount = GameData.number_WingStarBonus;
				
				if(todayMission.targetValue <= wingCount) {
					todayMission.isComplete = true;
					isModify = true;
				}
				break;
			}
		}

		return isModify;
	}


}
