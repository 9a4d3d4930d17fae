/// <summary>
/// Callback signature that passes a single int, named as the bet money, for a spin button click.
/// </summary>
public delegate void SpinBtnClickedCB(int iBetMoney);
