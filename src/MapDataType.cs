/// <summary>
/// Map value kinds start at one, so no member equals the default zero.
/// </summary>
internal enum MapDataType
{
	MAP_INT = 1,
	MAP_INTARRAY,
	MAP_FLOAT,
	MAP_FLOATARRAY,
	MAP_STRING,
	MAP_INT2DARRAY,
	MAP_STRINGARRAY,
	MAP_STRING2DARRAY
}
