/// <summary>
/// Platform targets numbered zero to six, with Default at zero.
/// </summary>
internal enum Platform
{
	Default,
	iOS,
	iOS_HD,
	Android,
	Android_HD,
	Facebook,
	Amazon
}
