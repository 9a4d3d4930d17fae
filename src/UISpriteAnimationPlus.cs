/// <summary>
/// Adds no members to UISpriteAnimation.
/// </summary>
public class UISpriteAnimationPlus : UISpriteAnimation
{
}
