/*
 * Plain [Serializable] classes with public fields for point-game messages: a pot result's won
 * gold, a compared player's point, and a seat member's name, coin and set flag.
 */
using System;

namespace DominoProto
{
    [Serializable]
    public class PotCmpRes
    {
        public long winGold;
    }

    [Serializable]
    public class CmpPlayer
    {
        public int point;
    }

    [Serializable]
    public class hisMemberInfo
    {
        public bool bIsSet;
        public string name;
        public long coin;
    }
}
