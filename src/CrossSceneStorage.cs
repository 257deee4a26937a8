/// <summary>
/// Keeps a file path in static state that outlives scene loads.
/// </summary>
public static class CrossSceneStorage
{
	public static string Path = "";
}
