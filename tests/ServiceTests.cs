/*
 * Checks that text lookup picks the system language and otherwise falls back to English, that a
 * saved NOADS flag silences ads, that the H5 button opens a partner address, and that Escape on
 * Android asks for exit, all by reading the captured Output text.
 */
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void LocalizationGivesTheListedLanguageElseEnglish()
    {
        Application.systemLanguage = SystemLanguage.German;
        Assert.Equal("STUFE", LocalizationTool.Instance.GetText(LocalizationTool.LabelID.LEVEL));
        // Unknown is expected to get the English label.
        Application.systemLanguage = SystemLanguage.Unknown;
        Assert.Equal("TAP LEFT TO BRAKE", LocalizationTool.Instance.GetText(LocalizationTool.LabelID.TAP_LEFT));
    }

    [Fact]
    public void AdsStopWithNoAdsTheH5ButtonOpensItsAddressAndEscapeExits()
    {
        AndroidSDK.Instance.showAD();
        Assert.Contains("showAD~~", Output.ToString());
        PlayerPrefs.SetInt("NOADS", 1);
        // Clearing the captured text lets the empty check see only the second showAD call.
        Output.GetStringBuilder().Clear();
        AndroidSDK.Instance.showAD();
        Assert.Equal("", Output.ToString());

        DataInGame.Instance._H5ID = 2;
        AndroidSDK.Instance.Button_H5();
        Assert.Contains("OpenURL http://portal.example/play/partner/MiniPutt-GemForest/", Output.ToString());

        Open<UI_Main>("UIMain");
        // The platform is switched to Android before the key and frame so the exit call is
        // expected.
        Application.platform = RuntimePlatform.Android;
        Engine.Key(KeyCode.Escape);
        Engine.Frame();
        Assert.Contains("currentActivity.showExit()", Output.ToString());
    }
}
