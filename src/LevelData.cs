/// <summary>
/// Serializable level definition with a map choice, an integer target score, the player's start
/// position and direction, and an EnemyData array; its enums are separate types from EnemyData's.
/// </summary>
[System.Serializable]
public class LevelData
{

    public enum MapID
    {
        Map2_1,
        Map3_1,
        Map3_2,
        Map4_1,
        Map4_2
    }

    public enum StartPos
    {
        Pos1,
        Pos2,
        Pos3,
        Pos4
    }

    public enum Direction
    {
        Clock, 
        AntiClock
    }


    public MapID _MapID;
    public int _TargetScore;
    public StartPos _PlayerPos;
    public Direction _PlayerDirection;
    public EnemyData[] _enemyData;
}
