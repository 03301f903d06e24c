/*
 * Drives the main menu, car select, level select and shop scenes through their button handlers and
 * store callbacks, then checks PlayerPrefs keys and which UI parts are active. Each test opens its
 * scene with Open, so UILoading runs first. The test then calls handlers directly. Engine.Frame or
 * Engine.Run is called before checks that read the result of a scroll, a scene change or a timed
 * step.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuSwitchesMusicHidesNoAdsShowsTheTitleAndPlays()
    {
        // With cleared PlayerPrefs the off button is the one shown, and the English language set
        // by GameTest shows the title's English child.
        UI_Main main = Open<UI_Main>("UIMain");
        Assert.True(Active(main._ButtonMusicOff));
        Assert.True(Active(main._ButtonNoAds));
        Assert.True(Active(main._Title.Find("English")));

        // Button_MusicOn writes 1, swaps the off button for the on button and starts the
        // AudioController's source; Button_MusicOff writes 0 back.
        main.Button_MusicOn();
        Assert.Equal(1, PlayerPrefs.GetInt("IsMusicOn"));
        Assert.True(Active(main._ButtonMusicOn) && !Active(main._ButtonMusicOff));
        Assert.True(AudioController.Instance.GetComponent<AudioSource>().isPlaying);
        main.Button_MusicOff();
        Assert.Equal(0, PlayerPrefs.GetInt("IsMusicOn"));

        // Reloading UIMain rereads NOADS and the language: with NOADS at 1 the no-ads button
        // hides, and French shows the French title child while hiding the English one.
        PlayerPrefs.SetInt("NOADS", 1);
        Application.systemLanguage = SystemLanguage.French;
        Load("UIMain");
        main = Find<UI_Main>();
        Assert.False(Active(main._ButtonNoAds));
        Assert.True(Active(main._Title.Find("French")) && !Active(main._Title.Find("English")));

        // The test expects the English title child for traditional Chinese.
        Application.systemLanguage = SystemLanguage.ChineseTraditional;
        Load("UIMain");
        Assert.True(Active(Find<UI_Main>()._Title.Find("English")));

        // The move to UISelect is read through Application.loadedLevelName after one frame.
        Find<UI_Main>().Button_Play();
        Engine.Frame();
        Assert.Equal("UISelect", Application.loadedLevelName);
    }

    [Fact]
    public void CarSelectUnlocksWithGoldSelectsAndTakesStoreRewards()
    {
        // 200 gold covers car 2's price of 150 once, leaving 200 - 150 = 50, which is too little
        // for car 3, so the second Button_Unlock leaves the gold and PlayerUnlock3 unchanged.
        PlayerPrefs.SetInt("Gold", 200);
        UI_Select select = Open<UI_Select>("UISelect");
        // Each scroll of -800 brings up the next car, first car 2 and then car 3; after the frame
        // the screen shows its unlock button, gold price and store price.
        select._ScrollView.MoveRelative(new Vector3(-800, 0, 0));
        Engine.Frame();
        Assert.True(Active(select._ButtonUnlock));
        Assert.Equal("150", select._LabelCarValue.text);
        Assert.Equal("$0.99", select._ButtonBuy1.Find("LabelMoney1").GetComponent<UILabel>().text);

        // A successful unlock sets PlayerUnlock2 and shows the select button; Button_Select then
        // stores 2 as CurPlayer.
        select.Button_Unlock();
        Assert.Equal(50, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerUnlock2"));
        Assert.True(Active(select._ButtonSelect));
        select.Button_Select();
        Assert.Equal(2, PlayerPrefs.GetInt("CurPlayer"));

        select._ScrollView.MoveRelative(new Vector3(-800, 0, 0));
        Engine.Frame();
        select.Button_Unlock();
        Assert.Equal(50, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerUnlock3"));
        // Button_Buy1 only starts a purchase: after a second PlayerUnlock3 is still 0, so the
        // unlock waits for the onPaymentSuccess message.
        select.Button_Buy1();
        Engine.Run(1);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerUnlock3"));

        // The argument picks the unlock: "13" sets PlayerUnlock3 and leaves PlayerUnlock4 at 0,
        // and "1" sets PlayerUnlock10.
        select.gameObject.SendMessage("onPaymentSuccess", "13");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerUnlock3"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerUnlock4"));
        select.gameObject.SendMessage("onPaymentSuccess", "1");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerUnlock10"));

        // With NOADS at 1, Button_Video grants gold with no frame run. The reward is the gold
        // above the 50 left earlier; it must lie from 10 to 49 inclusive and match the label.
        PlayerPrefs.SetInt("NOADS", 1);
        select.Button_Video();
        int reward = PlayerPrefs.GetInt("Gold") - 50;
        Assert.InRange(reward, 10, 49);
        Assert.Equal("" + reward, select._LabelGetGold.text);
    }

    [Fact]
    public void LevelSelectShowsTrophiesLocksBestsAndMapsAndStartsTheLevel()
    {
        // MaxLevel 3 opens levels 1 to 3. Best scores of 4 and 5 on levels 1 and 2 give those two
        // levels trophies and make the total 4 + 5 = 9.
        PlayerPrefs.SetInt("MaxLevel", 3);
        PlayerPrefs.SetInt("BestScore1", 4);
        PlayerPrefs.SetInt("BestScore2", 5);
        UI_Level level = Open<UI_Level>("UILevel");
        // Buttons sit 15 to a page: level n is on page (n - 1) / 15, so level 16 is on page 1 and
        // level 90 on page 89 / 15 = 5.
        Transform Button(int n) => level._Page[(n - 1) / 15].Find("Grid/ButtonLevel" + n);

        Assert.True(Active(Button(1).Find("SpriteTrophy")) && Active(Button(2).Find("SpriteTrophy")));
        Assert.Equal("5", Button(2).Find("Label/Label").GetComponent<UILabel>().text);
        // Level 3 is open but has no best score, so it shows neither a trophy nor a lock; levels 4
        // to 90 show the lock and hide their score label.
        Assert.False(Active(Button(3).Find("SpriteTrophy")) || Active(Button(3).Find("SpriteLock")));
        Assert.True(Active(Button(4).Find("SpriteLock")) && Active(Button(90).Find("SpriteLock")));
        Assert.False(Active(Button(4).Find("Label")));
        Assert.Equal("9", level._LabelTotalScore.text);
        Assert.True(Active(Button(2).Find("Bg/Map2")) && !Active(Button(2).Find("Bg/Map1")));

        // Level 5, passed as a string, loads GameScene within 0.04 s. Its target comes from index
        // 4 of _LevelTargetScore, because levels count from 1 and indexes from 0.
        level.Button_StartGame("5");
        Engine.Run(.04f);
        Assert.Equal("GameScene", Application.loadedLevelName);
        Assert.Equal(5, DataInGame.Instance._CurLevel);
        Assert.Equal("" + DataInGame.Instance._LevelTargetScore[4], GameScene._Instance._LabelTarget.text);
    }

    [Fact]
    public void ShopBuysWithEnoughGoldOnlyAndSelects()
    {
        // 600 gold buys car 2, leaving 100, so car 2 costs 500. The 100 left is too little for car
        // 3, so Button_Buy3 leaves PlayerUnlock3 at 0.
        PlayerPrefs.SetInt("Gold", 600);
        UI_Shop shop = Open<UI_Shop>("UIShop");
        // Slot n - 1 of each array belongs to car n: car 1 starts as the active car, and car 2
        // starts with its buy button.
        Assert.True(Active(shop._SpriteActive[0]) && Active(shop._ButtonBuy[1]));

        shop.Button_Buy2();
        Assert.Equal(100, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("100", shop._LabelGold.text);
        Assert.True(Active(shop._ButtonSelect[1]) && !Active(shop._ButtonBuy[1]));
        shop.Button_Buy3();
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerUnlock3"));

        // Selecting car 2 stores it as CurPlayer and moves the active mark from car 1 to car 2;
        // car 1 then shows its select button.
        shop.Button_Select2();
        Assert.Equal(2, PlayerPrefs.GetInt("CurPlayer"));
        Assert.True(Active(shop._SpriteActive[1]) && Active(shop._ButtonSelect[0]) && !Active(shop._SpriteActive[0]));
    }
}
