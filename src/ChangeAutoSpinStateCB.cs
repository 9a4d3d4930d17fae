/// <summary>
/// Callback signature that takes one bool, named for whether auto spin is on.
/// </summary>
public delegate void ChangeAutoSpinStateCB(bool bInAutoSpin);
