using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Small helpers shared by the screens.
/// </summary>
public class Util
{
	/// <summary>
	/// Orders shop items by their ruby price (cost_gold), cheapest first.
	/// </summary>
	public static int SortByRubyPrice(ShopItemData a, ShopItemData b)
	{
		return a.cost_gold.CompareTo(b.cost_gold);
	}

	/// <summary>
	/// The number the text holds, or 0 when it holds none (an empty option, say).
	/// </summary>
	public static int GetInt(string text)
	{
		int value;
		int.TryParse(text, out value);
		return value;
	}

	/// <summary>
	/// The text without NGUI's colour codes ("[FFE464]" and "[-]").
	/// </summary>
	public static string GetRemoveEncondingCharacter(string text)
	{
		return System.Text.RegularExpressions.Regex.Replace(text, @"\[([0-9A-Fa-f]{6}|-)\]", string.Empty);
	}

	/// <summary>
	/// The recommended characters first, then by grade and by level, highest first.
	/// </summary>
	public static List<CharacterCard> SortCharacterByRecommend(List<CharacterCard> list)
	{
		return list.OrderByDescending(card => card.isRecommend).ThenByDescending(card => card.gradeValue).ThenByDescending(card => card.level).ToList();
	}

	/// <summary>
	/// The recommended pets first, then by level, highest first.
	/// </summary>
	public static List<PetCard> SortPetByRecommend(List<PetCard> list)
	{
		return list.OrderByDescending(card => card.isRecommend).ThenByDescending(card => card.level).ToList();
	}

	/// <summary>
	/// By the rides' grade for recommending them, then by level, highest first.
	/// </summary>
	public static List<VehicleCard> SortVehicleByRecommend(List<VehicleCard> list)
	{
		return list.OrderByDescending(card => card.recommendGradeValue).ThenByDescending(card => card.level).ToList();
	}

	/// <summary>
	/// The artifacts for the stage or tournament of dowKey, best first; the server names none for a
	/// stage or tournament, so by level, highest first.
	/// </summary>
	public static List<ArtifactData> SortArtifactByRecommend(List<ArtifactData> list, string dowKey)
	{
		return list.OrderByDescending(artifact => artifact.level).ToList();
	}
}
