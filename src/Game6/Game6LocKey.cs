namespace Game6
{
    /// <summary>
    /// Keys of the Game6 texts in the strings table (LocManager.GetString).
    /// </summary>
    public enum Game6LocKey
    {
        KEY_GAME6_INFO_ROOM,
        KEY_GAME6_INFO_PALYING,
        KEY_GAME6_REVERT_OVER,
        KEY_GAME6_INFO_SCALE
    }
}
