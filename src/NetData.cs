/// <summary>
/// Pairs an int type code with an untyped object payload, and both are public mutable fields.
/// </summary>
public struct NetData
{
	public int Type;

	public object Data;
}
