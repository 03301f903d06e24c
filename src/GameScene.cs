using UnityEngine;

/// <summary>
/// The race scene's controller: the chosen car, the level, the score and the run's state.
/// </summary>
public class GameScene : MonoBehaviour
{
    public static GameScene _Instance;

    public Camera _MainCamera;
    public Transform _CarList;
    public Transform _StartLine;
    public UILabel _LabelTarget;
    public UILabel _LabelScore;
    public UILabel _LabelTapLeft;
    public UILabel _LabelTapRight;
    public UILabel _LabelTargetTitle;
    public Transform _SpriteAddGold;
    public Transform _SpriteWin;
    public ParticleSystem _ParticlePlayerDie;

    public bool _IsGameStart;
    public bool _IsGameOver;
    public int _Score;

    private LevelController _LevelController;

    void Awake()
    {
        _Instance = this;

        // Shows the chosen car only; the car list holds Car1 to Car10.
        for (int i = 1; i <= 10; i++)
        {
            _CarList.Find("Car" + i).gameObject.SetActive(i == PlayerPrefs.GetInt("CurPlayer"));
        }

        // The level's data is handed on before LevelController.Awake reads it.
        GameObject levelGO = new GameObject("LevelController");
        levelGO.SetActive(false);
        _LevelController = levelGO.AddComponent<LevelController>();
        _LevelController._LevelData = DataInGame.Instance._LevelData[DataInGame.Instance._CurLevel - 1];
        levelGO.SetActive(true);

        // A revive goes on from the score of the run it revives.
        if (DataInGame.Instance._IsRevive)
        {
            _Score = DataInGame.Instance._Score;
            DataInGame.Instance._IsRevive = false;
        }
        _LabelScore.text = string.Empty + _Score;

        _LabelTapLeft.text = LocalizationTool.Instance.GetText(LocalizationTool.LabelID.TAP_LEFT);
        _LabelTapRight.text = LocalizationTool.Instance.GetText(LocalizationTool.LabelID.TAP_RIGHT);
        _LabelTargetTitle.text = LocalizationTool.Instance.GetText(LocalizationTool.LabelID.TARGET);
    }

    public Transform getCurPlayer()
    {
        return _CarList.Find("Car" + PlayerPrefs.GetInt("CurPlayer"));
    }

    public void GameStart()
    {
        _IsGameStart = true;
        _LevelController.StartSpawnEnemy();
    }

    // One lap.
    public void addScore()
    {
        _Score++;
        _LabelScore.text = string.Empty + _Score;
    }

    public void addGold()
    {
        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 1);
    }
}
