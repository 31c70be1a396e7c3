/// <summary>
/// Flags kept across scene loads; the Battle scene's Restart sets both.
/// </summary>
public static class GlobalScripts
{
    public static bool checkfail, checksuccess;
}
