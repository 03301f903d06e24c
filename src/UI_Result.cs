/*
 * Builds the result screen from DataInGame after a run. Start shows the score and level and saves
 * a new best score, then submits the sum of all best scores to the leaderboard. It also decides
 * win or loss against the level target, unlocks the next level on a frontier win, and sets up the
 * Next and Revive buttons. Last come the localized labels and the ad logic. Each leaving button
 * sets _IsFirstRevive back to true. Purchases go through AndroidSDK, and onPaymentSuccess reacts
 * to the returned item ID.
 */
using UnityEngine;

public class UI_Result : MonoBehaviour
{
    public UILabel _LabelScore;
    public Transform _ButtonVideo;
    public Transform _ButtonRevive;
    public Transform _ButtonAds;
    public UILabel _LabelBestScore;
    public UILabel _LabelBestScoreTip;
    public UILabel _LabelGold;
    public UILabel _LabelWin;
    public UILabel _LabelLose;
    public UILabel _LabelLevelNum;
    public SpriteRenderer _Background;
    public Transform _ButtonNext;
    public Transform _UIRoot;

    void Start()
    {
        _LabelScore.text = string.Empty + DataInGame.Instance._Score;
        _LabelLevelNum.text = string.Empty + DataInGame.Instance._CurLevel;

        // Strictly greater, so tying the best score does not rewrite it.
        if (DataInGame.Instance._Score > DataGame.Instance.LoadBestScore(DataInGame.Instance._CurLevel))
        {
            DataGame.Instance.SaveBestScore(DataInGame.Instance._Score, DataInGame.Instance._CurLevel);
            _LabelBestScoreTip.gameObject.SetActive(true);

            int totalScore = 0;
            // Sums BestScore1..BestScore90 after the save above, the same keys UI_Level totals,
            // and submits that total.
            for (int i = 0; i < 90; i++)
            {
                totalScore += PlayerPrefs.GetInt("BestScore" + (i + 1));
            }
            AndroidSDK.Instance.submitScore("LEADERBOARD_ID", totalScore);
        }

        // A win needs the score at or above the target, including exactly equal.
        if (DataInGame.Instance._Score >= DataInGame.Instance._LevelTargetScore[DataInGame.Instance._CurLevel - 1])
        {
            //win
            AudioController.Instance.playSFXWin();
            _LabelWin.gameObject.SetActive(true);
            _LabelLose.gameObject.SetActive(false);

            // Level 90 is the last one, so Next is hidden there.
            if (DataInGame.Instance._CurLevel < 90)
            {
                _ButtonNext.gameObject.SetActive(true);
            }
            else
            {
                _ButtonNext.gameObject.SetActive(false);
            }
            // Only a win on the highest unlocked level moves "MaxLevel". Example: level 5 with
            // MaxLevel 5 sets it to 6. Replaying and winning level 3 changes nothing.
            if (DataInGame.Instance._CurLevel == PlayerPrefs.GetInt("MaxLevel"))
            {
                PlayerPrefs.SetInt("MaxLevel", DataInGame.Instance._CurLevel + 1);
            }			
        }
        else
        {
            AudioController.Instance.playSFXLose();
            // After a loss, Next shows only if the next level is already unlocked and exists.
            if (DataInGame.Instance._CurLevel < PlayerPrefs.GetInt("MaxLevel") && DataInGame.Instance._CurLevel < 90)
            {
                _ButtonNext.gameObject.SetActive(true);
            }
            else
            {
                _ButtonNext.gameObject.SetActive(false);
            }

            _LabelWin.gameObject.SetActive(false);
            _LabelLose.gameObject.SetActive(true);
        }

        _LabelBestScore.text = string.Empty + DataGame.Instance.LoadBestScore(DataInGame.Instance._CurLevel);

        // While the flag is true, Revive stays hidden and the flag is cleared. Revive appears when
        // this screen is reached with the flag false, for example after the revive purchase
        // reloads GameScene without resetting it.
        if (DataInGame.Instance._IsFirstRevive)
        {
            _ButtonVideo.gameObject.SetActive(false);
            _ButtonRevive.gameObject.SetActive(false);

            DataInGame.Instance._IsFirstRevive = false;
        }
        else
        {
            _ButtonVideo.gameObject.SetActive(false);
            _ButtonRevive.gameObject.SetActive(true);
        }

        _LabelGold.text = string.Empty + PlayerPrefs.GetInt("Gold");

        _UIRoot.Find("Button_Video/Label").GetComponent<UILabel>().text = LocalizationTool.Instance.GetText(LocalizationTool.LabelID.REVIVE);
        _UIRoot.Find("Label_Level").GetComponent<UILabel>().text = LocalizationTool.Instance.GetText(LocalizationTool.LabelID.LEVEL);
        _UIRoot.Find("Label_Score").GetComponent<UILabel>().text = LocalizationTool.Instance.GetText(LocalizationTool.LabelID.SCORE);
        _UIRoot.Find("Label_BestScore").GetComponent<UILabel>().text = LocalizationTool.Instance.GetText(LocalizationTool.LabelID.BEST);
        _LabelWin.text = LocalizationTool.Instance.GetText(LocalizationTool.LabelID.WIN);
        _LabelLose.text = LocalizationTool.Instance.GetText(LocalizationTool.LabelID.LOSE);


        // Runs only when "ShowAd" is 1. A "99" purchase sets it to 0, which skips this block on
        // later visits.
        if (PlayerPrefs.GetInt("ShowAd") == 1)
        {
            _ButtonAds.gameObject.SetActive(true);
            AndroidSDK.Instance.showBanner();

            // Both branches request the same interstitial position and only swap _ShowH5orAdmob
            // between 0 and 1.
            if (DataInGame.Instance._AdShowCount == 0)
            {
                if (DataInGame.Instance._ShowH5orAdmob == 0)
                {
                    DataInGame.Instance._ShowH5orAdmob = 1;
                    AndroidSDK.Instance.showInsterstitialInPos(102);
                }
                else
                {				
                    DataInGame.Instance._ShowH5orAdmob = 0;
                    AndroidSDK.Instance.showInsterstitialInPos(102);


                }
            }
            // Cycles 0, 1, 2, so the interstitial fires on the first of every three result screens
            // that reach this block.
            DataInGame.Instance._AdShowCount = (DataInGame.Instance._AdShowCount + 1) % 3;
        }
        _ButtonAds.gameObject.SetActive(false);
        AndroidSDK.Instance.showAD();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AndroidSDK.Instance.showInsterstitialInPos(103);
            AndroidSDK.Instance.exitGame();
        }
    }

    public void Button_Home()
    {
        AudioController.Instance.playSFXButtonClick();
        DataInGame.Instance._IsFirstRevive = true;
        Application.LoadLevel("UIMain");
    }

    public void Button_Restart()
    {
        AndroidSDK.Instance.closeBanner();

        AudioController.Instance.playSFXButtonClick();
        // Integer Random.Range excludes the upper bound, so _ColorID is 0..4.
        DataInGame.Instance._ColorID = UnityEngine.Random.Range(0, 5);

        DataInGame.Instance._IsFirstRevive = true;
        Application.LoadLevel("GameScene");
    }

    public void Button_LeaderBoard()
    {
    }

    public void Button_Next()
    {
        AndroidSDK.Instance.closeBanner();

        DataInGame.Instance._IsFirstRevive = true;
        // Reachable only when the level is below 90, after a loss only if the next level is unlocked.
        DataInGame.Instance._CurLevel++;

        Application.LoadLevel("GameScene");
    }

    public void Button_Shop()
    {
        DataInGame.Instance._IsFirstRevive = true;

        AudioController.Instance.playSFXButtonClick();
        Application.LoadLevel("UISelect");
    }
    public void Button_Level()
    {
        DataInGame.Instance._IsFirstRevive = true;

        AudioController.Instance.playSFXButtonClick();
        Application.LoadLevel("UILevel");
    }

    public void Button_Video()
    {
    }

    public void Button_RemoveAd()
    {
        AndroidSDK.Instance.purchase("loopracer.removeads");
    }
    public void Button_Revive()
    {
        AndroidSDK.Instance.purchase("loopracer.revive");
    }

    /// <summary>
    /// Only "99" and "100" are handled. Any other ID does nothing.
    /// </summary>
    private void onPaymentSuccess(string itemID)
    {
        switch (itemID)
        {
            case "99"://removeAd
            {
                // Closes the banner and saves "ShowAd" = 0 so later result screens skip the ad
                // block.
                AndroidSDK.Instance.closeBanner();

                _ButtonAds.gameObject.SetActive(false);
                PlayerPrefs.SetInt("ShowAd", 0);
                break;
            }
            case "100"://revive
            {         
                AndroidSDK.Instance.closeBanner();                            

                // Sets _IsRevive and reloads GameScene. _IsFirstRevive is left unchanged here,
                // unlike the navigation buttons.
                DataInGame.Instance._IsRevive = true;
                Application.LoadLevel("GameScene");
                break;
            }			
        }
    }
}
