using UnityEngine;

/// <summary>
/// Saved data: each level's best score, and the values a first launch starts from.
/// </summary>
public class DataGame : MonoBehaviour
{
    private static DataGame _Instance;

    public static DataGame Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = FindObjectOfType(typeof(DataGame)) as DataGame;
                if (_Instance == null)
                {
                    GameObject go = new GameObject("_DataGame");
                    DontDestroyOnLoad(go);
                    _Instance = go.AddComponent<DataGame>();
                }
            }
            return _Instance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // First launch: level 1 open, car 1 chosen and owned, ads on.
        foreach (string key in new string[] { "MaxLevel", "CurPlayer", "PlayerUnlock1", "ShowAd" })
        {
            if (!PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.SetInt(key, 1);
            }
        }
    }

    public int LoadBestScore(int level)
    {
        return PlayerPrefs.GetInt("BestScore" + level);
    }

    public void SaveBestScore(int score, int level)
    {
        PlayerPrefs.SetInt("BestScore" + level, score);
    }
}
