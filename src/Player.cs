/*
 * Runs the player on a parent object that spins through RotateObject, and turns touch input into
 * changes of that parent's _RotateSpeed. Each physics step first lets a touch start the game
 * through the GameScene singleton. Once the game is running, a touch on the left half of the
 * screen brakes (brake marks, brake light, brake sound) and a touch on the right half accelerates
 * (exhaust particles, speed sound). With no touch, the speed drifts back toward normal. Passing
 * the StartLine trigger adds score and gold, and hitting an Enemy sets GameScene's game-over flag,
 * which stops both FixedUpdate and the trigger handling. One second after the crash,
 * GameOver_Player hands the score to DataInGame and loads the result scene.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    Transform _Transform;	
    public ParticleSystem _ParticleAcc;
    private ParticleSystem _ParticleDie;
    private GameObject _PointLightBrake;
    /// <summary>
    /// Half the spacing between the two brake marks, measured along the parent's local x axis on
    /// either side of the player.
    /// </summary>
    public float _BrakeMarkDeltaX;
    private GameObject _BrakeMark;
    /// <summary>
    /// Armed once speed reaches 80% of the maximum (2.0). The next brake then plays the brake sound
    /// once and disarms it, so the sound only follows a high-speed run.
    /// </summary>
    private bool _BrakeSoundEnable = false;


    /// <summary>
    /// Frame counter that cycles 0..5 once per FixedUpdate. An acceleration particle spawns only
    /// when it is 0, so one particle every sixth physics step.
    /// </summary>
    private int _ParticleGenCount;
    /// <summary>
    /// Speed change per physics step. A touch doubles it, so a brake from 2.5 gives 2.5 - 0.06 =
    /// 2.44. Release-drift uses the single amount.
    /// </summary>
    private float _Acc = .02f;
    private float _Dec = .03f;
    /// <summary>
    /// With a touch, speed is clamped to [0.4, 2.5]. With no touch it is pulled toward _SpeedNormal
    /// instead.
    /// </summary>
    private float _SpeedMax = 2.5f;
    private float _SpeedMin = .4f;
    private float _SpeedNormal = 1f;
    /// <summary>
    /// Starts true so the first acceleration plays the speed sound. Braking or releasing re-arms
    /// it, so the sound plays once per acceleration burst.
    /// </summary>
    private bool _SpeedSoundEnable = true;


    // Use this for initialization
    void Start()
    {
        _Transform = this.transform;
        // GameScene._Instance must already exist when Start runs, because the death particle is
        // taken from it.
        _ParticleDie = GameScene._Instance._ParticlePlayerDie;
        _BrakeMark = Resources.Load("BrakeMark") as GameObject;
        // Start needs a child named "BrakeLight". The light stays off until the player brakes.
        _PointLightBrake = _Transform.Find("BrakeLight").gameObject;
        _PointLightBrake.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Runs at the fixed physics rate, so every speed step below is per physics tick, not per
    /// rendered frame.
    /// </summary>
    void FixedUpdate()
    {				
        if (GameScene._Instance._IsGameOver)
        {
            return;
        }

        if (Input.touchCount > 0)
        {
            // Only a touch that begins while the game has not started calls GameStart.
            if (Input.GetTouch(0).phase == TouchPhase.Began && !GameScene._Instance._IsGameStart)
            {
                GameScene._Instance.GameStart();
                Debug.Log("GameStart");

            }
        }

        if (GameScene._Instance._IsGameStart)
        {
            if (Input.touchCount > 0)
            {
                // With two fingers down, braking wins if either touch is on the left half.
                if (Input.touchCount > 1)
                {
                    // Screen.width / 2 is integer division, so a 1080-pixel-wide screen splits at
                    // x = 540.
                    if (Input.GetTouch(0).position.x < Screen.width / 2
                        ||
                        Input.GetTouch(1).position.x < Screen.width / 2)
                    {
                        if (!_SpeedSoundEnable)
                        {
                            _SpeedSoundEnable = true;
                        }
                        _Transform.parent.GetComponent<RotateObject>()._RotateSpeed =
                        Mathf.Clamp(_Transform.parent.GetComponent<RotateObject>()._RotateSpeed - _Dec * 2,
                            _SpeedMin, _SpeedMax);

                        // Brake marks appear only at or above (0.4 + 2.5) / 2.5 = 1.16. Each such
                        // step drops two marks, one on each side of the player at the parent's
                        // rotation.
                        if (_Transform.parent.GetComponent<RotateObject>()._RotateSpeed >= (_SpeedMin + _SpeedMax) / 2.5f)
                        {
                            Instantiate(_BrakeMark,
                                _Transform.parent.TransformPoint(_Transform.localPosition + new Vector3(_BrakeMarkDeltaX, 0, 0)),
                                _Transform.parent.rotation				
					        );
                            Instantiate(_BrakeMark,
                                _Transform.parent.TransformPoint(_Transform.localPosition - new Vector3(_BrakeMarkDeltaX, 0, 0)),
                                _Transform.parent.rotation
					        );
                        }
                        _PointLightBrake.SetActive(true);
                        if (_BrakeSoundEnable)
                        {
                            _BrakeSoundEnable = false;
                            AudioController.Instance.playSFXBrake();
                        }
                    }
                    else
                    {
                        if (_ParticleGenCount == 0)
                        {
                            // Particle is placed at the player's x and z but at a fixed height of
                            // 0.1, with no rotation.
                            Instantiate(_ParticleAcc,
                                        new Vector3(_Transform.position.x, .1f, _Transform.position.z),
                                        Quaternion.identity);
                        }
                        _Transform.parent.GetComponent<RotateObject>()._RotateSpeed =
                        Mathf.Clamp(_Transform.parent.GetComponent<RotateObject>()._RotateSpeed + _Acc * 2, _SpeedMin, _SpeedMax);

                        if (_Transform.parent.GetComponent<RotateObject>()._RotateSpeed >= _SpeedMax * .8f)
                        {
                            _BrakeSoundEnable = true;
                        }
                        if (_SpeedSoundEnable)
                        {
                            _SpeedSoundEnable = false;
                            AudioController.Instance.playSFXSpeed();
                        }
                        _PointLightBrake.SetActive(false);
                    }
                }
                else
                {

                    // Single-touch case with the same brake/accelerate split, tested only on the
                    // one touch.
                    if (Input.GetTouch(0).position.x < Screen.width / 2)
                    {
                        if (!_SpeedSoundEnable)
                        {
                            _SpeedSoundEnable = true;
                        }
                        _Transform.parent.GetComponent<RotateObject>()._RotateSpeed =
                        Mathf.Clamp(_Transform.parent.GetComponent<RotateObject>()._RotateSpeed - _Dec * 2, _SpeedMin, _SpeedMax);
                        if (_Transform.parent.GetComponent<RotateObject>()._RotateSpeed >= (_SpeedMin + _SpeedMax) / 2.5f)
                        {
                            Instantiate(_BrakeMark,
                                _Transform.parent.TransformPoint(_Transform.localPosition + new Vector3(_BrakeMarkDeltaX, 0, 0)),
                                _Transform.parent.rotation				
					        );
                            Instantiate(_BrakeMark,
                                _Transform.parent.TransformPoint(_Transform.localPosition - new Vector3(_BrakeMarkDeltaX, 0, 0)),
                                _Transform.parent.rotation
					        );
                        }
                        _PointLightBrake.SetActive(true);
                        if (_BrakeSoundEnable)
                        {
                            _BrakeSoundEnable = false;
                            AudioController.Instance.playSFXBrake();
                        }
                    }
                    else
                    {
                        if (_ParticleGenCount == 0)
                        {
                            Instantiate(_ParticleAcc,
                                        new Vector3(_Transform.position.x, .1f, _Transform.position.z),
                                        Quaternion.identity);
                        }

                        _Transform.parent.GetComponent<RotateObject>()._RotateSpeed =
                        Mathf.Clamp(_Transform.parent.GetComponent<RotateObject>()._RotateSpeed + _Acc * 2, _SpeedMin, _SpeedMax);

                        if (_Transform.parent.GetComponent<RotateObject>()._RotateSpeed >= _SpeedMax * .8f)
                        {
                            _BrakeSoundEnable = true;
                        }
                        if (_SpeedSoundEnable)
                        {
                            _SpeedSoundEnable = false;
                            AudioController.Instance.playSFXSpeed();
                        }
                        _PointLightBrake.SetActive(false);
                    }
                }
            }
            else
            {
                // With no touch, speed drifts back to _SpeedNormal.
                if (!_SpeedSoundEnable)
                {
                    _SpeedSoundEnable = true;
                }
                // Above normal speed, it slows by 0.03 but the clamp floor is 1, so it never
                // undershoots. At or below normal, it speeds up by 0.02 capped at 1, so 0.99
                // becomes 1, not 1.01.
                if (_Transform.parent.GetComponent<RotateObject>()._RotateSpeed > _SpeedNormal)
                {
                    _Transform.parent.GetComponent<RotateObject>()._RotateSpeed = Mathf.Clamp(_Transform.parent.GetComponent<RotateObject>()._RotateSpeed - _Dec, _SpeedNormal, _SpeedMax);
                }
                else
                {
                    _Transform.parent.GetComponent<RotateObject>()._RotateSpeed = Mathf.Clamp(_Transform.parent.GetComponent<RotateObject>()._RotateSpeed + _Acc, _SpeedMin, _SpeedNormal);
                }
                _PointLightBrake.SetActive(false);
            }
        }
        // Advances the particle counter even before the game starts. It stops only because of the
        // game-over return above.
        _ParticleGenCount = (_ParticleGenCount + 1) % 6;
    }


    void OnCollisionEnter(Collision collisionInfo)
    {
        // Water contacts are deliberately ignored. Only Enemy collisions end the run here.
        if (collisionInfo.gameObject.tag == "Water")
        {
        }
        else if (collisionInfo.gameObject.tag == "Enemy")
        {
            GameScene._Instance._IsGameOver = true;
            // Invoke looks the method up by name, so renaming GameOver_Player breaks this call
            // silently.
            Invoke("GameOver_Player", 1);
        }		
    }


    void OnTriggerEnter(Collider colliderInfo)
    {
        // After game over, no more score or crash handling happens. This stops a second Enemy
        // trigger from repeating the death effects.
        if (GameScene._Instance._IsGameOver)
        {
            return;
        }
        if (colliderInfo.gameObject.tag == "StartLine")
        {           
            // addScore runs before the checks below read _Score, so they compare the score
            // including this pass.
            GameScene._Instance.addScore();
            GameScene._Instance.addGold();


            //add gold
            GameScene._Instance._SpriteAddGold.GetComponent<TweenColor>().ResetToBeginning();
            GameScene._Instance._SpriteAddGold.GetComponent<TweenColor>().Play();
            GameScene._Instance._SpriteAddGold.GetComponent<TweenPosition>().ResetToBeginning();
            GameScene._Instance._SpriteAddGold.GetComponent<TweenPosition>().Play();

            // Levels are 1-based and _LevelTargetScore is 0-based, hence _CurLevel - 1. The
            // "super" sound needs the score strictly above the target.
            if (GameScene._Instance._Score > DataInGame.Instance._LevelTargetScore[DataInGame.Instance._CurLevel - 1])
            {
                AudioController.Instance.playSFXSuccessSuper();
            }
            else
            {
                AudioController.Instance.playSFXSuccess();
            }

            // At exactly the target, the normal success sound plays (the check above uses >) and
            // then the win tween and mission sound play too.
            if (GameScene._Instance._Score == DataInGame.Instance._LevelTargetScore[DataInGame.Instance._CurLevel - 1])
            {
                //complete mission
                GameScene._Instance._SpriteWin.GetComponent<TweenScale>().ResetToBeginning();
                GameScene._Instance._SpriteWin.GetComponent<TweenScale>().Play();
                AudioController.Instance.playSFXCompleteMission();
            }

        }
        if (colliderInfo.gameObject.tag == "Enemy")
        {
            // The Animator is enabled only on a crash. The crash animation is picked by the
            // parent's spin direction: 1 gives PlayerCrash, anything else gives PlayerCrashAnti.
            _Transform.GetComponent<Animator>().enabled = true;
            if (_Transform.parent.GetComponent<RotateObject>()._RotateDirection == 1)
            {
                _Transform.GetComponent<Animator>().SetBool("PlayerCrash", true);
            }
            else
            {
                _Transform.GetComponent<Animator>().SetBool("PlayerCrashAnti", true);
            }
            //stop
            Instantiate(_ParticleDie, _Transform.position, Quaternion.identity);
            // Requires a child named "Point light". It is switched off as part of the death
            // effect.
            _Transform.Find("Point light").gameObject.SetActive(false);


            // Setting the flag here stops FixedUpdate and this trigger handler from the next call
            // on.
            GameScene._Instance._IsGameOver = true;
            GameScene._Instance.GetComponent<CameraEffect>().startShake(8,.04f);
            Handheld.Vibrate();
            AudioController.Instance.playSFXDie();


            Invoke("GameOver_Player", 1);
        }
    }
    void GameOver_Player()
    {
        // The result screen (UI_Result) reads DataInGame._Score, so the score must be copied there
        // before the scene is replaced.
        DataInGame.Instance._Score = GameScene._Instance._Score;
        Application.LoadLevel("UIResult");
    }
}
