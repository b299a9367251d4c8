namespace Game7
{
/// <summary>
/// Game7 definitions; the room's status arrives as a number in the room data.
/// </summary>
public class Game7Def
{
    public enum Game7Status
    {
        None,
        Bet
    }
}

}
