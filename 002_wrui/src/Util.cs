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
}
