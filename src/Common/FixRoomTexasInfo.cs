using System;

/// <summary>
/// A fixed room's seat count and buy-in limits (the room-enter reply's fixRoomPrivate JSON).
/// </summary>
[Serializable]
public class FixRoomTexasInfo
{
    public int playerCount;
    public long minGold;
    public long maxGold;
}
