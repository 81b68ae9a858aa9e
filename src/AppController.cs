/// <summary>
/// Game-wide flags; statics, so they outlive scene loads.
/// </summary>
public class AppController
{
	public static bool isSound = true;
	public static bool isMusic = true;
	// True while the quit dialog is open; DialogOff keeps it.
	public static bool _isDialog = false;
}
