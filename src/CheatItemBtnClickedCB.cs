/// <summary>
/// Callback signature that passes a single string key, named for a cheat item button click.
/// </summary>
public delegate void CheatItemBtnClickedCB(string sCBKey);
