using System.Collections.Generic;
using lormevex;

/// <summary>
/// The game's artifacts (relics) as the screens read them. The artifacts known are those the player
/// owns (GAME_DATA.localUser.artifactData) and those the server prices a level-up for (its RELIC_LVUP
/// list). An artifact's kind is its code's prefix (RUNE_ a rune, ACC_ an accessory, any other a
/// magic relic) and its icon is named by its code; the server sends no grade, so every known
/// artifact has the normal grade.
/// </summary>
public class ArtifactAbilityData
{
	public const string GRADE_NORMAL = "N";
	public static readonly string[] TYPE_NAMES = { "RUNE", "ACC", "MAGIC" };

	static ArtifactAbilityData instance;

	public static ArtifactAbilityData GetInstance()
	{
		if (instance == null)
		{
			instance = new ArtifactAbilityData();
		}
		return instance;
	}

	/// <summary>
	/// The player's artifacts first, then the other known ones, each once.
	/// </summary>
	List<string> GetKnownCodes()
	{
		List<string> codes = new List<string>();
		if (GAME_DATA.localUser.artifactData != null)
		{
			codes.AddRange(GAME_DATA.localUser.artifactData.Keys);
		}
		foreach (Dictionary<string, Dictionary<int, int>> prices in new[] { Shop.artifactEnchantPriceDic, Shop.artifactEnchantByRubyPriceDic })
		{
			foreach (string code in prices.Keys)
			{
				if (!codes.Contains(code))
				{
					codes.Add(code);
				}
			}
		}
		return codes;
	}

	/// <summary>
	/// The artifact of that code, or a blank one (no code, no grade) when the game knows none.
	/// </summary>
	public ArtifactData GetArtifactData(string code)
	{
		ArtifactData data = new ArtifactData();
		if (string.IsNullOrEmpty(code) || !GetKnownCodes().Contains(code))
		{
			return data;
		}

		int type = System.Array.IndexOf(TYPE_NAMES, code.Split('_')[0]);
		data.code = code;
		data.type = type < 0 ? 2 : type;
		data.grade = GRADE_NORMAL;
		data.icon = code;
		if (GAME_DATA.localUser.artifactData != null && GAME_DATA.localUser.artifactData.ContainsKey(code))
		{
			data.level = GAME_DATA.localUser.artifactData[code].level;
		}
		return data;
	}

	/// <summary>
	/// The known artifacts of the kind at minLevel or above: 0 lists all of them, 1 the player's.
	/// </summary>
	public List<ArtifactData> GetArtifactList(int type, int minLevel)
	{
		List<ArtifactData> list = new List<ArtifactData>();
		foreach (string code in GetKnownCodes())
		{
			ArtifactData data = GetArtifactData(code);
			if (data.type == type && data.level >= minLevel)
			{
				list.Add(data);
			}
		}
		return list;
	}

	/// <summary>
	/// How many known artifacts of the kind are at minLevel or above (1: how many the player owns).
	/// </summary>
	public int GetHaveArtifactCount(int type, int minLevel)
	{
		return GetArtifactList(type, minLevel).Count;
	}

	/// <summary>
	/// How many artifacts of the kind the player owns, of how many there are.
	/// </summary>
	public void GetArtifactListCount(int type, out int count, out int totalCount)
	{
		count = GetArtifactList(type, 1).Count;
		totalCount = GetArtifactList(type, 0).Count;
	}
}
