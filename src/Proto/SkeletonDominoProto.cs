// Temporary placeholders so the build compiles; each is replaced by the real class in its own file.
namespace DominoProto
{
    [System.Serializable]
    public class PotCmpRes
    {
    }

    [System.Serializable]
    public class CmpPlayer
    {
    }

    [System.Serializable]
    public class hisMemberInfo
    {
        public bool bIsSet;
    }
}
