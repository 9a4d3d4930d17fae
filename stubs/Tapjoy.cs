// Stand-in for the Tapjoy ad SDK, which is not rebuilt here: only the type ITapjoyEvent names.
public class TapjoyEvent
{
}
