/// <summary>
/// Adds no members to UILabel.
/// </summary>
public class UILabelPlus : UILabel
{
}
