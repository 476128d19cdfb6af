// Stand-in for LINE's HSP game-platform SDK (no device, no LINE account): the Unity plug-in
// object. It holds nothing; LineManager only checks that it exists.
public class HSPUnityPlugin
{
	public static HSPUnityPlugin instance { get; } = new HSPUnityPlugin();
}
