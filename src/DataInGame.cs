using UnityEngine;

/// <summary>
/// What one launch of the game carries from scene to scene, and the level table.
/// </summary>
public class DataInGame
{
    public static DataInGame Instance = new DataInGame();

    public int _CurLevel = 1;
    public int _Score;
    public bool _IsFirstRevive;
    public bool _IsRevive;
    public int _ColorID;
    public int _AdShowCount;
    public int _ShowH5orAdmob;
    public int _H5ID;

    public int[] _LevelTargetScore = new int[90];
    public int[] _LevelMapID = new int[90];
    public LevelData[] _LevelData = new LevelData[90];

    /// <summary>
    /// Resources/Levels.txt holds a line a level, as numbers: map, target score, player spot and
    /// direction, then five numbers an enemy: spot, direction, speed, car and spawn delay.
    /// </summary>
    public DataInGame()
    {
        TextAsset levels = Resources.Load("Levels") as TextAsset;
        string[] lines = levels.text.Trim().Split('\n');
        for (int i = 0; i < 90; i++)
        {
            string[] n = lines[i].Trim().Split(' ');
            LevelData level = new LevelData();
            level._MapID = (LevelData.MapID)int.Parse(n[0]);
            level._TargetScore = int.Parse(n[1]);
            level._PlayerPos = (LevelData.StartPos)int.Parse(n[2]);
            level._PlayerDirection = (LevelData.Direction)int.Parse(n[3]);
            level._enemyData = new EnemyData[(n.Length - 4) / 5];
            for (int j = 0; j < level._enemyData.Length; j++)
            {
                EnemyData enemy = new EnemyData();
                enemy._Pos = (EnemyData.StartPos)int.Parse(n[4 + j * 5]);
                enemy._Direction = (EnemyData.Direction)int.Parse(n[5 + j * 5]);
                enemy._Speed = (EnemyData.Speed)int.Parse(n[6 + j * 5]);
                enemy._CarID = (EnemyData.CarID)int.Parse(n[7 + j * 5]);
                enemy._SpawnTime = float.Parse(n[8 + j * 5], System.Globalization.CultureInfo.InvariantCulture);
                level._enemyData[j] = enemy;
            }
            _LevelData[i] = level;
            _LevelTargetScore[i] = level._TargetScore;
            _LevelMapID[i] = (int)level._MapID;
        }
    }
}
