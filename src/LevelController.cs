/*
 * Builds a level from the assigned level data and then spawns its enemy cars over time. Awake
 * loads six enemy car prefabs and instantiates the map's background. Start fills four start
 * positions and two tables of entry yaws (clockwise and anticlockwise) for the chosen map, places
 * the camera, the player's car list and the start line, and shows the target score.
 * StartSpawnEnemy schedules SpawnEnemy after the current entry's spawn time, and SpawnEnemy
 * reschedules itself through StartSpawnEnemy until every enemy entry has been used. The tables
 * SpawnEnemy reads hold zeros until Start has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelController : MonoBehaviour {
    /// <summary>
    /// Supplies the map, the player's slot and direction, the target score and the ordered list of
    /// enemy entries.
    /// </summary>
    public LevelData _LevelData;

    /// <summary>
    /// Index of the next enemy entry to spawn; Start resets it and SpawnEnemy advances it.
    /// </summary>
    private int _CurIndex;

    /// <summary>
    /// One position per start slot, indexed by the int value of a slot enum, so slot values must be
    /// 0 to 3.
    /// </summary>
    private Vector3[] _StartPos = new Vector3[4];
    /// <summary>
    /// Yaw in degrees per start slot for enemies entering clockwise; the next table holds the
    /// anticlockwise yaws.
    /// </summary>
    private float[] _EnemyEnterRotationYClock = new float[4];
    private float[] _EnemyEnterRotationYAntiClock = new float[4];

    /// <summary>
    /// Indexed by an enemy's _CarID cast to int, so car ids must be 0 to 5.
    /// </summary>
    private Transform[] _EnemyPrefab = new Transform[6];

    void Awake() {
        for (int i = 0; i < 6; ++i) {
            // Resource names count from 1, so index 0 loads EnemyCar1; if a resource is missing,
            // go is null and GetComponent throws.
            GameObject go = Resources.Load("Enemy/EnemyCar" + (i + 1)) as GameObject;
            _EnemyPrefab[i] = go.GetComponent<Transform>();
        }

        // The map enum's int value plus one picks the background, so a value of 0 loads
        // Background1.
        GameObject backgroundGO = Resources.Load("Background/Background" + ((int)_LevelData._MapID + 1)) as GameObject;
        Instantiate(backgroundGO);
    }

    // Use this for initialization
    void Start() {
        _CurIndex = 0;

        // A map not listed here leaves every start position at the origin, every yaw at 0 and the
        // camera where it was.
        switch (_LevelData._MapID) {
            case LevelData.MapID.Map2_1:
                // On this map slots 1 to 3 share one position, so only two distinct start points
                // exist.
                _StartPos[0] = new Vector3(-1.541f, 0, 0);
                _StartPos[1] = new Vector3(1.541f, 0, 0);
                _StartPos[2] = new Vector3(1.541f, 0, 0);
                _StartPos[3] = new Vector3(1.541f, 0, 0);

                _EnemyEnterRotationYClock[0] = -90f;
                _EnemyEnterRotationYClock[1] = 90f;
                _EnemyEnterRotationYClock[2] = 90f;
                _EnemyEnterRotationYClock[3] = 90f;

                _EnemyEnterRotationYAntiClock[0] = 180f;
                _EnemyEnterRotationYAntiClock[1] = 0f;
                _EnemyEnterRotationYAntiClock[2] = 0f;
                _EnemyEnterRotationYAntiClock[3] = 0f;

                GameScene._Instance._MainCamera.transform.position = new Vector3(0f, 12.06f, -9.2f);
                GameScene._Instance._MainCamera.transform.eulerAngles = new Vector3(55.05f, 0, 0);
                break;
            case LevelData.MapID.Map3_1:
                _StartPos[0] = new Vector3(-2.21f, 0, 0);
                _StartPos[1] = new Vector3(0, 0, 0);
                _StartPos[2] = new Vector3(2.21f, 0, 0);
                _StartPos[3] = new Vector3(2.21f, 0, 0);

                _EnemyEnterRotationYClock[0] = -90f;
                _EnemyEnterRotationYClock[1] = 180f;
                _EnemyEnterRotationYClock[2] = 90f;
                _EnemyEnterRotationYClock[3] = 90f;

                _EnemyEnterRotationYAntiClock[0] = 180f;
                _EnemyEnterRotationYAntiClock[1] = 180f;
                _EnemyEnterRotationYAntiClock[2] = 0f;
                _EnemyEnterRotationYAntiClock[3] = 0f;

                GameScene._Instance._MainCamera.transform.position = new Vector3(0f, 12.06f, -9.2f);
                GameScene._Instance._MainCamera.transform.eulerAngles = new Vector3(53.85f, 0, 0);
                break;
            case LevelData.MapID.Map3_2:
                _StartPos[0] = new Vector3(-2.2f, 0f, 1.13f);
                _StartPos[1] = new Vector3(2.2f, 0f, 1.13f);
                _StartPos[2] = new Vector3(0f, 0, -0.88f);
                _StartPos[3] = new Vector3(0f, 0, -0.88f);

                _EnemyEnterRotationYClock[0] = -90f;
                _EnemyEnterRotationYClock[1] = 0f;
                _EnemyEnterRotationYClock[2] = 180f;
                _EnemyEnterRotationYClock[3] = 180f;

                _EnemyEnterRotationYAntiClock[0] = 180f;
                _EnemyEnterRotationYAntiClock[1] = -90f;
                _EnemyEnterRotationYAntiClock[2] = 0f;
                _EnemyEnterRotationYAntiClock[3] = 0f;

                GameScene._Instance._MainCamera.transform.position = new Vector3(0f, 12.92f, -9.8f);
                GameScene._Instance._MainCamera.transform.eulerAngles = new Vector3(53.87f, 0, 0);
                break;
            case LevelData.MapID.Map4_1:
                _StartPos[0] = new Vector3(-1.57f, 0f, 1.04f);
                _StartPos[1] = new Vector3(1.57f, 0f, 1.04f);
                _StartPos[2] = new Vector3(-1.57f, 0, -1.04f);
                _StartPos[3] = new Vector3(1.57f, 0, -1.04f);

                _EnemyEnterRotationYClock[0] = -90f;
                _EnemyEnterRotationYClock[1] = 0f;
                _EnemyEnterRotationYClock[2] = 180f;
                _EnemyEnterRotationYClock[3] = 90f;

                _EnemyEnterRotationYAntiClock[0] = 180f;
                _EnemyEnterRotationYAntiClock[1] = -90f;
                _EnemyEnterRotationYAntiClock[2] = 90f;
                _EnemyEnterRotationYAntiClock[3] = 0f;

                GameScene._Instance._MainCamera.transform.position = new Vector3(0f, 14.84f, -11.14f);
                GameScene._Instance._MainCamera.transform.eulerAngles = new Vector3(54.85f, 0, 0);
                break;
            case LevelData.MapID.Map4_2:
                _StartPos[0] = new Vector3(0f, 0f, 1.57f);
                _StartPos[1] = new Vector3(-1.57f, 0f, 0f);
                _StartPos[2] = new Vector3(1.57f, 0f, 0f);
                _StartPos[3] = new Vector3(0f, 0f, -1.57f);

                _EnemyEnterRotationYClock[0] = 0f;
                _EnemyEnterRotationYClock[1] = -90f;
                _EnemyEnterRotationYClock[2] = 90f;
                _EnemyEnterRotationYClock[3] = 180f;

                _EnemyEnterRotationYAntiClock[0] = 180f;
                _EnemyEnterRotationYAntiClock[1] = 90f;
                _EnemyEnterRotationYAntiClock[2] = -90f;
                _EnemyEnterRotationYAntiClock[3] = 0f;

                GameScene._Instance._MainCamera.transform.position = new Vector3(0f, 16.7f, -12.45f);
                GameScene._Instance._MainCamera.transform.eulerAngles = new Vector3(54.57f, 0, 0);
                break;
            default:
                break;
        }

        // The player's car list starts at the slot chosen in the level data.
        GameScene._Instance._CarList.position = _StartPos[(int)_LevelData._PlayerPos];
        // Clockwise sets rotation direction 1, turns the player 180 degrees and puts the start
        // line at offset z -0.9 with yaw -17; the anticlockwise branch mirrors z and yaw. Example:
        // Map3_1, slot 2, clockwise places the start line at (0.31, 0, -0.9).
        if (_LevelData._PlayerDirection == LevelData.Direction.Clock) {
            GameScene._Instance._CarList.GetComponent<RotateObject>()._RotateDirection = 1;
            GameScene._Instance.getCurPlayer().localEulerAngles = new Vector3(0f, 180f, 0f);

            GameScene._Instance._StartLine.position = new Vector3(-1.9f, 0f, -0.9f) + _StartPos[(int)_LevelData._PlayerPos];
            GameScene._Instance._StartLine.eulerAngles = new Vector3(0f, -17f, 0);
        } else {
            GameScene._Instance._CarList.GetComponent<RotateObject>()._RotateDirection = -1;
            GameScene._Instance.getCurPlayer().localEulerAngles = new Vector3(0f, 0f, 0f);

            GameScene._Instance._StartLine.position = new Vector3(-1.9f, 0f, 0.9f) + _StartPos[(int)_LevelData._PlayerPos];
            GameScene._Instance._StartLine.eulerAngles = new Vector3(0f, 17f, 0);
        }

        // Concatenating with an empty string turns the int score into label text.
        GameScene._Instance._LabelTarget.text = string.Empty + _LevelData._TargetScore;
    }

    // Update is called once per frame
    void Update() {

    }

    void FixedUpdate() {

    }

    public void StartSpawnEnemy() {
        // Invoke calls SpawnEnemy by name after the current entry's _SpawnTime in seconds, counted
        // from this call. Each delay is therefore relative to the previous spawn, not to the level
        // start. At least one entry must exist at _CurIndex.
        Invoke("SpawnEnemy", _LevelData._enemyData[_CurIndex]._SpawnTime);
    }

    public void SpawnEnemy() {
        // Guards against being called after the last entry has already spawned.
        if (_CurIndex < _LevelData._enemyData.Length) {
            if (_LevelData._enemyData[_CurIndex]._Direction == EnemyData.Direction.Clock) {
                // The prefab comes from the entry's car id, the position from its slot, and the
                // yaw from the clockwise table for that slot.
                Transform enemyTransform = Instantiate(_EnemyPrefab[(int)_LevelData._enemyData[_CurIndex]._CarID],
                                                                                                        _StartPos[(int)_LevelData._enemyData[_CurIndex]._Pos],
                                                                                                        Quaternion.Euler(new Vector3(0f, _EnemyEnterRotationYClock[(int)_LevelData._enemyData[_CurIndex]._Pos], 0f))) as Transform;
                enemyTransform.GetComponent<RotateObject>()._RotateDirection = 1;
                // Speed enum value n gives 0.5 * (n + 1), so a value of 2 yields a rotate speed of
                // 1.5.
                enemyTransform.GetComponent<RotateObject>()._RotateSpeed = 0.5f * ((int)_LevelData._enemyData[_CurIndex]._Speed + 1);

                // The child named Car sits 2.06 to the side and 5 ahead of the rotating pivot,
                // facing forward. The anticlockwise branch puts it 5 behind and turns it 180
                // degrees.
                enemyTransform.Find("Car").localEulerAngles = new Vector3(0f, 0f, 0f);
                enemyTransform.Find("Car").localPosition = new Vector3(2.06f, 0f, 5f);
            } else {
                Transform enemyTransform = Instantiate(_EnemyPrefab[(int)_LevelData._enemyData[_CurIndex]._CarID],
                                                                                                        _StartPos[(int)_LevelData._enemyData[_CurIndex]._Pos],
                                                                                                        Quaternion.Euler(new Vector3(0f, _EnemyEnterRotationYAntiClock[(int)_LevelData._enemyData[_CurIndex]._Pos], 0f))) as Transform;
                enemyTransform.GetComponent<RotateObject>()._RotateDirection = -1;
                enemyTransform.GetComponent<RotateObject>()._RotateSpeed = 0.5f * ((int)_LevelData._enemyData[_CurIndex]._Speed + 1);

                enemyTransform.Find("Car").localEulerAngles = new Vector3(0f, 180f, 0f);
                enemyTransform.Find("Car").localPosition = new Vector3(2.06f, 0f, -5f);
            }

            // The index moves on before the check, and the next spawn is scheduled only while
            // entries remain, so the chain stops after the last entry.
            _CurIndex++;
            if (_CurIndex < _LevelData._enemyData.Length) {
                StartSpawnEnemy();
            }
        }
    }

    /// <summary>
    /// Returns a random ordering of 0 to num-1. It repeatedly removes a random element from the
    /// remaining pool, using the int Random.Range whose upper bound is exclusive. For num 3 it may
    /// return 2, 0, 1; num of 0 or less returns an empty list.
    /// </summary>
    List<int> randomSort(int num) {
        List<int> sortArray = new List<int>();

        for (int i = 0; i < num; ++i) {
            sortArray.Add(i);
        }

        List<int> resultArray = new List<int>();
        while (sortArray.Count > 0) {
            int RandomIndex = Random.Range(0, sortArray.Count);
            resultArray.Add(sortArray[RandomIndex]);
            sortArray.RemoveAt(RandomIndex);
        }
        return resultArray;
    }

    /// <summary>
    /// Returns listLength independent values, each from 0 up to numRange - 1. Values can repeat,
    /// unlike randomSort.
    /// </summary>
    List<int> GenerateRandomList(int listLength, int numRange) {
        List<int> list = new List<int>();

        for (int i = 0; i < listLength; ++i) {
            list.Add(Random.Range(0, numRange));
        }
        return list;
    }
}
