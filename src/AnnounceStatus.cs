/// <summary>
/// Four announcement states numbered zero to three, with None as the default value.
/// </summary>
public enum AnnounceStatus
{
	None,
	Normal,
	Maintain,
	Other
}
