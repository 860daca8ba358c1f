namespace Launcher
{
	/// <summary>
	/// The app module the app starts in.
	/// </summary>
	public class Launcher : AppModule
	{
	}
}
