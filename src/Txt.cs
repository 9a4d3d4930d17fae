/// <summary>
/// Keys for MultLang.GetText, each of which has an English text there.
/// </summary>
public enum Txt
{
	VIPUp_Bronze,
	VIPUp_Silver,
	VIPUp_Gold,
	VIPUp_Ruby,
	VIPUp_Diamond
}
