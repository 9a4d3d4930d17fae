/// <summary>
/// Callback signature that passes a single int, named as the spin number that was chosen.
/// </summary>
public delegate void SpinNumberBtnClickedCB(int iSpinNumber);
