/*
 * Sets up the level-select screen. Start gathers 90 level buttons from six pages of 15, then
 * decides each one's look from PlayerPrefs "MaxLevel". Unlocked levels show their best score from
 * DataGame and a trophy, except the highest unlocked one. Locked levels show a lock. Every button
 * keeps only the map background chosen by DataInGame._LevelMapID. Start then scrolls to the page
 * holding the highest unlocked level and shows the sum of all saved best scores. The button
 * handlers set the chosen level in DataInGame or switch scenes.
 */
using UnityEngine;

public class UI_Level : MonoBehaviour
{
    public Transform[] _Page;
    public UIScrollView _ScrollView;
    public UILabel _LabelTotalScore;

    /// <summary>
    /// Room for 100 entries, but only indices 0..89 are filled and read.
    /// </summary>
    private Transform[] _ButtonLevel = new Transform[100];


    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < 15; i++)
        {
            // Button names are 1-based. Page k holds ButtonLevel(15k+1) through
            // ButtonLevel(15k+15), stored at index 15k + i.
            _ButtonLevel[i] = _Page[0].Find("Grid/ButtonLevel" + (i + 1));
            _ButtonLevel[15 + i] = _Page[1].Find("Grid/ButtonLevel" + (15 + i + 1));
            _ButtonLevel[30 + i] = _Page[2].Find("Grid/ButtonLevel" + (30 + i + 1));
            _ButtonLevel[45 + i] = _Page[3].Find("Grid/ButtonLevel" + (45 + i + 1));
            _ButtonLevel[60 + i] = _Page[4].Find("Grid/ButtonLevel" + (60 + i + 1));
            _ButtonLevel[75 + i] = _Page[5].Find("Grid/ButtonLevel" + (75 + i + 1));
        }
        for (int i = 0; i < 90; i++)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so with no "MaxLevel" saved every
            // level shows as locked.
            if (i + 1 <= PlayerPrefs.GetInt("MaxLevel"))
            {
                _ButtonLevel[i].Find("Label").gameObject.SetActive(true);
                _ButtonLevel[i].Find("Label/Label").GetComponent<UILabel>().text = string.Empty + DataGame.Instance.LoadBestScore(i + 1);

                _ButtonLevel[i].Find("SpriteLock").gameObject.SetActive(false);

                // The highest unlocked level is the one not yet beaten, so it gets no trophy.
                // Every lower level gets one.
                if (i + 1 == PlayerPrefs.GetInt("MaxLevel"))
                {
                    _ButtonLevel[i].Find("SpriteTrophy").gameObject.SetActive(false);
                }
                else
                {
                    _ButtonLevel[i].Find("SpriteTrophy").gameObject.SetActive(true);
                }
            }
            else
            {
                _ButtonLevel[i].Find("Label").gameObject.SetActive(false);
                _ButtonLevel[i].Find("SpriteLock").gameObject.SetActive(true);
                _ButtonLevel[i].Find("SpriteTrophy").gameObject.SetActive(false);
            }
            // Each button has Map1..Map5 backgrounds. All are hidden except the one whose 0-based
            // index equals the level's map ID.
            for (int j = 0; j < 5; j++)
            {
                if (j != DataInGame.Instance._LevelMapID[i])
                {
                    _ButtonLevel[i].Find("Bg/Map" + (j + 1)).gameObject.SetActive(false);
                }
            }
        }

        // Example: MaxLevel 31 gives 30 / 15 = 2, so the view shifts by -2560 to page 2. MaxLevel
        // 0 gives -1 / 15 = 0 under C# truncation, and the clamp keeps the result within pages
        // 0..5.
        int page = Mathf.Clamp((PlayerPrefs.GetInt("MaxLevel") - 1) / 15, 0, 5);
        _ScrollView.MoveRelative(new Vector3(-1280 * page, 0, 0));

        int totalScore = 0;
        for (int i = 0; i < 90; i++)
        {
            // Reads keys BestScore1..BestScore90. Missing keys count as 0.
            totalScore += PlayerPrefs.GetInt("BestScore" + (i + 1));
        }
        _LabelTotalScore.text = string.Empty + totalScore;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AndroidSDK.Instance.showInsterstitialInPos(103);
            AndroidSDK.Instance.exitGame();
        }
    }

    public void Button_StartGame(string levelID)
    {
        // levelID comes from the button as a 1-based number string. int.Parse throws if it is not
        // numeric.
        DataInGame.Instance._CurLevel = int.Parse(levelID);
        AndroidSDK.Instance.closeBanner();
        Application.LoadLevel("GameScene");

    }
    public void Button_Back()
    {
        AudioController.Instance.playSFXButtonClick();
        Application.LoadLevel("UIMain");
    }
    public void Button_Shop()
    {
        AudioController.Instance.playSFXButtonClick();
        Application.LoadLevel("UISelect");
    }
    public void Button_LeaderBoard()
    {
        AndroidSDK.Instance.showLeaderboards();
    }
}
