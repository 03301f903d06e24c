/*
 * Runs the main menu. Start syncs the music buttons and AudioController with the "IsMusicOn"
 * preference, localizes the title, requests ads, flips a counter key and shows the no-ads button
 * unless "NOADS" is 1. Button handlers play a click sound and change scene, or switch music while
 * saving the choice, so the next Start restores it.
 */
using UnityEngine;

public class UI_Main : MonoBehaviour
{
    public Transform _ButtonMusicOn;
    public Transform _ButtonMusicOff;
    public Transform _ButtonNoAds;
    public SpriteRenderer _Background;
    public Transform _Title;



    void Awake()
    {
    }

    void Start()
    {
        // A missing key reads as 0, so music starts off until the player turns it on.
        if (PlayerPrefs.GetInt("IsMusicOn") == 1)
        {
            _ButtonMusicOn.gameObject.SetActive(true);
            _ButtonMusicOff.gameObject.SetActive(false);

            AudioController.Instance.musicOn();
        }
        else
        {
            _ButtonMusicOn.gameObject.SetActive(false);
            _ButtonMusicOff.gameObject.SetActive(true);

            AudioController.Instance.musicOff();
        }

        LocalizationTool.Instance.SetImg(_Title);

        AndroidSDK.Instance.showInsterstitial();
        // Flips the counter key on each visit: 0 becomes 1 silently, and 1 is reset to 0 and
        // printed. The print therefore happens on every second visit.
        if (PlayerPrefs.GetInt("Umeng") > 0)
        {
            PlayerPrefs.SetInt("Umeng", 0);
            print("Umeng~~~~~~~~~");
        }
        else
        {
            PlayerPrefs.SetInt("Umeng", PlayerPrefs.GetInt("Umeng") + 1);
        }

        AndroidSDK.Instance.showAD();
        // "NOADS" is set to 1 by BuyNoAdsScuess, which keeps the button hidden on later visits.
        if (PlayerPrefs.GetInt("NOADS") == 1)
        {
            _ButtonNoAds.gameObject.SetActive(false);
        }
        else
        {
            _ButtonNoAds.gameObject.SetActive(true);
        }
    }

    void showAD()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AndroidSDK.Instance.showInsterstitialInPos(103);
            AndroidSDK.Instance.showAD();
            AndroidSDK.Instance.exitGame();
        }
    }

    void FixedUpdate()
    {
    }

    //UIButton
    public void Button_Play()
    {
        AudioController.Instance.playSFXButtonClick();
        // Play and Shop both open the UISelect scene.
        Application.LoadLevel("UISelect");
    }
    public void Button_Shop()
    {
        AudioController.Instance.playSFXButtonClick();
        Application.LoadLevel("UISelect");
    }
    public void Button_MusicOn()
    {
        AudioController.Instance.playSFXButtonClick();
        AudioController.Instance.musicOn();

        _ButtonMusicOn.gameObject.SetActive(true);
        _ButtonMusicOff.gameObject.SetActive(false);

        PlayerPrefs.SetInt("IsMusicOn", 1);
    }
    public void Button_MusicOff()
    {
        // Unlike Button_MusicOn, this plays no click sound.
        AudioController.Instance.musicOff();
        _ButtonMusicOn.gameObject.SetActive(false);
        _ButtonMusicOff.gameObject.SetActive(true);

        PlayerPrefs.SetInt("IsMusicOn", 0);
    }
    public void Button_LeaderBoard()
    {
    }
    public void Button_Rate()
    {
    }
    public void Button_buyNoAds()
    {
        AndroidSDK.Instance.buyNoAds();
    }
    /// <summary>
    /// Hides the button now and saves "NOADS" = 1 so Start hides it from then on.
    /// </summary>
    public void BuyNoAdsScuess()
    {
        _ButtonNoAds.gameObject.SetActive(false);
        PlayerPrefs.SetInt("NOADS", 1);
    }
}
