using System.Collections.Generic;

/// <summary>
/// The game's texts by key. Only the English table ships here.
/// </summary>
public static class MultLang
{
	static readonly Dictionary<Txt, string> rd_EnglishText = new Dictionary<Txt, string>
	{
		{ Txt.VIPUp_Bronze, "Bronze VIP" },
		{ Txt.VIPUp_Silver, "Silver VIP" },
		{ Txt.VIPUp_Gold, "Gold VIP" },
		{ Txt.VIPUp_Ruby, "Ruby VIP" },
		{ Txt.VIPUp_Diamond, "Diamond VIP" }
	};

	public static string GetText(Txt txt)
	{
		return rd_EnglishText[txt];
	}
}
