/// <summary>
/// Entries run from PLAY at one to TICKET_HOTCILIES_RESLUT at five, then BACK is eight and WIN is
/// nine, so six and seven are skipped.
/// </summary>
public enum TicketCenterTxt
{
	PLAY = 1,
	COLLECT,
	TICKET_GODWILD_DESC,
	TICKET_HOTCILIES_OPENING,
	TICKET_HOTCILIES_RESLUT,
	BACK = 8,
	WIN
}
