/// <summary>
/// Promo style kinds where NONE is minus one, KANBAN_GIRL is zero and BACKGROUND is one.
/// </summary>
public enum PromoBuyCoinStyleKind
{
	NONE = -1,
	KANBAN_GIRL,
	BACKGROUND
}
