/// <summary>
/// Disconnect handling choices: Default is minus one, ShowDisConnt is zero and TryToReconnt is one.
/// </summary>
public enum DisconntType
{
	Default = -1,
	ShowDisConnt,
	TryToReconnt
}
