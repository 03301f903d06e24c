/// <summary>
/// Serializable record holding a car ID, a start position, a clockwise or anticlockwise direction,
/// a speed tier and a float spawn time, each but the time taken from a small fixed enum.
/// </summary>
[System.Serializable]
public class EnemyData
{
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

    public enum Speed
    {
        Speed1,
        Speed2,
        Speed3,
        Speed4
    }

    public enum CarID
    {
        Car1,
        Car2,
        Car3,
        Car4,
        Car5,
        Car6
    }

    public StartPos _Pos;
    public Direction _Direction;
    public Speed _Speed;
    public CarID _CarID;
    public float _SpawnTime;
}
