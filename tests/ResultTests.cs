/*
 * Opens UIResult with a level and score placed in DataInGame. It checks how the scene updates the
 * MaxLevel and BestScore keys, which labels and buttons it shows in the current language, and
 * where the Next and Revive paths lead.
 */
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
    static UI_Result Result(int level, int score)
    {
        DataInGame.Instance._CurLevel = level;
        DataInGame.Instance._Score = score;
        return Open<UI_Result>("UIResult");
    }

    [Fact]
    public void AWinAtTheFrontierUnlocksTheNextLevelAndSavesTheBest()
    {
        // A win on level 2 while MaxLevel is 2 raises MaxLevel to 3 and stores 5 as BestScore2,
        // and the new-best tip shows.
        PlayerPrefs.SetInt("MaxLevel", 2);
        UI_Result result = Result(2, 5);
        Assert.Equal(3, PlayerPrefs.GetInt("MaxLevel"));
        Assert.Equal(5, PlayerPrefs.GetInt("BestScore2"));
        Assert.True(Active(result._LabelWin.transform) && !Active(result._LabelLose.transform));
        Assert.True(Active(result._ButtonNext) && Active(result._LabelBestScoreTip.transform));
        Assert.Equal("5", result._LabelScore.text);
        Assert.Equal("2", result._LabelLevelNum.text);
        Assert.Equal("WIN", result._LabelWin.text);
        Assert.Equal("SCORE", result._UIRoot.Find("Label_Score").GetComponent<UILabel>().text);

        result.Button_Next();
        Engine.Frame();
        Assert.Equal(3, DataInGame.Instance._CurLevel);
        Assert.Equal("GameScene", Application.loadedLevelName);
    }

    [Fact]
    public void AReplayKeepsTheFrontierAndTheHigherBest()
    {
        // Level 1 is behind MaxLevel 3, so MaxLevel stays. The lower score of 4 leaves BestScore1
        // at 9, shows 9 and hides the new-best tip.
        PlayerPrefs.SetInt("MaxLevel", 3);
        PlayerPrefs.SetInt("BestScore1", 9);
        UI_Result result = Result(1, 4);
        Assert.Equal(3, PlayerPrefs.GetInt("MaxLevel"));
        Assert.Equal(9, PlayerPrefs.GetInt("BestScore1"));
        Assert.Equal("9", result._LabelBestScore.text);
        Assert.False(Active(result._LabelBestScoreTip.transform));
    }

    [Fact]
    public void AfterALossNextShowsOnlyWhenTheNextLevelIsOpen()
    {
        PlayerPrefs.SetInt("MaxLevel", 3);
        Application.systemLanguage = SystemLanguage.French;
        // A score of 0 on level 3 is a loss. Next hides there because MaxLevel 3 keeps level 4
        // closed, shows for level 2, and hides for level 90 even with MaxLevel 91.
        UI_Result result = Result(3, 0);
        Assert.True(Active(result._LabelLose.transform) && !Active(result._ButtonNext));
        Assert.Equal("PERDRE", result._LabelLose.text);
        Assert.True(Active(Result(2, 0)._ButtonNext));
        PlayerPrefs.SetInt("MaxLevel", 91);
        Assert.False(Active(Result(90, 0)._ButtonNext));
    }

    [Fact]
    public void TheStoreRevivesWithTheScoreKeptAndRemovesAds()
    {
        UI_Result result = Result(1, 2);
        Assert.True(Active(result._ButtonRevive));
        // Button_Revive only starts a purchase, so the scene stays UIResult until the store
        // answers.
        result.Button_Revive();
        Engine.Frame();
        Assert.Equal("UIResult", Application.loadedLevelName);

        // "99" sets ShowAd to 0. "100" revives into GameScene with the score of 2 carried over and
        // shown, and _IsRevive is false again.
        result.gameObject.SendMessage("onPaymentSuccess", "99");
        Assert.Equal(0, PlayerPrefs.GetInt("ShowAd"));
        result.gameObject.SendMessage("onPaymentSuccess", "100");
        Engine.Frame();
        Assert.Equal("GameScene", Application.loadedLevelName);
        Assert.Equal(2, GameScene._Instance._Score);
        Assert.Equal("2", GameScene._Instance._LabelScore.text);
        Assert.False(DataInGame.Instance._IsRevive);
    }
}
