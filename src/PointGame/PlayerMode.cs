/*
 * Whether the user plays at the point-game table or only watches it.
 */
namespace PointGame
{
    public enum PlayerMode
    {
        enPlayerMode_Game,
        enPlayerMode_Watch
    }
}
