/// <summary>
/// The name of the program's current state (screen), e.g. "CStateGame" or "CStateHome".
/// </summary>
public static class StateHelper
{
    private static string sCurStateName;

    public static string GetCurStateName()
    {
        return sCurStateName;
    }

    /// <summary>
    /// Switches to the named state; the callers' flag changes nothing here.
    /// </summary>
    public static void ChangeState(string name, bool flag)
    {
        sCurStateName = name;
    }
}
