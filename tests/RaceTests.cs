/*
 * Plays GameScene through touches, timed runs and simulated contacts, then checks the car speed,
 * lap scoring, enemy spawning and placement per level, game over and the move to UIResult. The
 * player's speed is the _RotateSpeed of the RotateObject on _CarList, and each enemy is a live
 * object whose name starts with EnemyCar. A level is chosen by setting
 * DataInGame.Instance._CurLevel before GameScene loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
    static float Speed() => GameScene._Instance._CarList.GetComponent<RotateObject>()._RotateSpeed;

    /// <summary>
    /// Gives null until an enemy has spawned; when there are several, it gives the first live one
    /// in engine order.
    /// </summary>
    static Transform Enemy() => Engine.Live().FirstOrDefault(go => go.name.StartsWith("EnemyCar"))?.transform;

    [Fact]
    public void RaceStartsOnTouchChangesSpeedCountsLapsAndEndsOnACrash()
    {
        // Level 1: map 2_1, target 3, the player clockwise at spot 1, one enemy after 1 s.
        Open<GameScene>("GameScene");
        GameScene scene = GameScene._Instance;
        Assert.Equal("3", scene._LabelTarget.text);
        Assert.Equal("TARGET", scene._LabelTargetTitle.text);
        // For map 2_1 the start line sits at x -3.441, z -0.9, compared to three decimals.
        Assert.Equal(-3.441f, scene._StartLine.position.x, 3);
        Assert.Equal(-.9f, scene._StartLine.position.z, 3);
        Assert.False(scene._IsGameStart);

        // A touch at x 1000, not on the left, starts the race without braking. No enemy exists
        // until the 1 s run, after which the speed reads 2.5.
        Touch(1000);
        Assert.True(scene._IsGameStart);
        Assert.Null(Enemy());
        Engine.Run(1);
        Assert.Equal(2.5f, Speed());
        Assert.NotNull(Enemy());
        // Holding a touch at x 100, on the left, brakes the car to 0.4 after 1 s; after the
        // release, another second brings it to 1.
        Touch(100);
        Engine.Run(1);
        Assert.Equal(.4f, Speed(), 3);
        Engine.Release();
        Engine.Run(1);
        Assert.Equal(1f, Speed(), 3);

        // Each StartLine contact scores a lap. After two laps the win sprite's TweenScale factor
        // is still 0. The third lap meets the target of 3, so the score and gold read 3 and the
        // win tween starts.
        Contact("StartLine");
        Contact("StartLine");
        Assert.Equal(0f, scene._SpriteWin.GetComponent<TweenScale>().factor);
        Contact("StartLine");
        Assert.Equal(3, scene._Score);
        Assert.Equal("3", scene._LabelScore.text);
        Assert.Equal(3, PlayerPrefs.GetInt("Gold"));
        Assert.True(scene._SpriteWin.GetComponent<TweenScale>().factor > 0);

        // The enemy crash ends the game and shifts the camera's x, which is back in place within
        // 0.2 s. A StartLine contact after game over adds nothing, and UIResult loads within a
        // further second with the score 3 in DataInGame.
        Vector3 camera = scene._MainCamera.transform.position;
        Contact("Enemy");
        Assert.True(scene._IsGameOver);
        Assert.NotEqual(camera.x, scene._MainCamera.transform.position.x);
        Engine.Run(.2f);
        Assert.Equal(camera.x, scene._MainCamera.transform.position.x);
        Contact("StartLine");
        Assert.Equal(3, scene._Score);
        Engine.Run(1);
        Assert.Equal("UIResult", Application.loadedLevelName);
        Assert.Equal(3, DataInGame.Instance._Score);
    }

    [Fact]
    public void TwoFingersBrakeWhenEitherIsOnTheLeft()
    {
        Open<GameScene>("GameScene");
        // One finger at x 1000 and one at x 100: the left one alone brakes the car to 0.4.
        Engine.Touch(new Vector2(1000, 300), new Vector2(100, 300));
        Engine.Run(1);
        Assert.Equal(.4f, Speed(), 3);
    }

    [Fact]
    public void ACollisionWithAnEnemyEndsTheRunAndWaterDoesNot()
    {
        Open<GameScene>("GameScene");
        Touch(1000);
        // These contacts pass trigger false, so they arrive as collisions: Water leaves the run
        // going, an Enemy ends it, and UIResult follows within 1.1 s.
        Contact("Water", false);
        Assert.False(GameScene._Instance._IsGameOver);
        Engine.Run(1);
        Contact("Enemy", false);
        Assert.True(GameScene._Instance._IsGameOver);
        Engine.Run(1.1f);
        Assert.Equal("UIResult", Application.loadedLevelName);
    }

    [Fact]
    public void EnemiesAndThePlayerTakeTheirMapSpotAndTurnTheirWay()
    {
        // Level 2: map 3_1, enemy anticlockwise at spot 1.
        DataInGame.Instance._CurLevel = 2;
        Open<GameScene>("GameScene");
        Touch(1000);
        Engine.Run(1);
        // Level 2's enemy stands at x -2.21, turns anticlockwise (-1) and has its Car child at
        // local z -5.
        Assert.Equal(-2.21f, Enemy().position.x, 3);
        Assert.Equal(-1, Enemy().GetComponent<RotateObject>()._RotateDirection);
        Assert.Equal(-5f, Enemy().Find("Car").localPosition.z);

        // Level 9: map 4_1, the player anticlockwise at spot 1, enemy clockwise at spot 2.
        DataInGame.Instance._CurLevel = 9;
        // Load alone rebuilds GameScene here, because UILoading has already run in this test.
        Load("GameScene");
        GameScene scene = GameScene._Instance;
        // Level 9 puts the anticlockwise player at x -1.57, z 1.04, and the clockwise enemy at the
        // mirrored x 1.57, with its Car child at local z +5.
        Assert.Equal(-1.57f, scene._CarList.position.x, 3);
        Assert.Equal(1.04f, scene._CarList.position.z, 3);
        Assert.Equal(-1, scene._CarList.GetComponent<RotateObject>()._RotateDirection);
        Assert.Equal(1.94f, scene._StartLine.position.z, 3);
        Touch(1000);
        Engine.Run(1);
        Assert.Equal(1.57f, Enemy().position.x, 3);
        Assert.Equal(1.04f, Enemy().position.z, 3);
        Assert.Equal(1, Enemy().GetComponent<RotateObject>()._RotateDirection);
        Assert.Equal(5f, Enemy().Find("Car").localPosition.z);
    }

    [Fact]
    public void EveryLevelUsesItsMapsSpotsAndHasAnEnemyElsewhere()
    {
        // Spot counts indexed by map id: map 0 has 2 spots, maps 1 and 2 have 3, and maps 3 and 4
        // have 4. The player's spot and every enemy's spot must be below that count, no enemy may
        // share the player's spot, and no level's target may be below the previous level's.
        int[] spots = { 2, 3, 3, 4, 4 };
        for (int i = 0; i < 90; i++)
        {
            LevelData level = DataInGame.Instance._LevelData[i];
            Assert.True((int)level._PlayerPos < spots[(int)level._MapID]);
            Assert.NotEmpty(level._enemyData);
            Assert.All(level._enemyData, e => Assert.True((int)e._Pos < spots[(int)level._MapID] && (int)e._Pos != (int)level._PlayerPos));
            Assert.True(i == 0 || level._TargetScore >= DataInGame.Instance._LevelTargetScore[i - 1]);
        }
    }

    [Fact]
    public void WaterLayersMoveAtTheirOwnSpeedAndWrap()
    {
        Open<GameScene>("GameScene");
        Water water = Find<Water>();
        // After the first frame each water layer has moved left by its own step: 0.005, 0.01 and
        // 0.02, so the third layer moves twice as fast as the second and four times as fast as the
        // first.
        Assert.Equal(-.005f, water._Water1[0].position.x, 4);
        Assert.Equal(-.01f, water._Water2[0].position.x, 4);
        Assert.Equal(-.02f, water._Water3[0].position.x, 4);
        // A third-layer tile placed at x -8.12 is at x 13.4 after one frame, so the tile wraps
        // from the far left to the right end.
        water._Water3[1].localPosition = new Vector3(-8.12f, 0, 0);
        Engine.Frame();
        Assert.Equal(13.4f, water._Water3[1].position.x, 3);
    }
}
