/*
 * Gives UI code localized label strings and localized image variants, both chosen from the device
 * language that Application.systemLanguage reports. One component is shared through the static
 * Instance property, which reuses a LocalizationTool already in the scene or builds one on a new
 * GameObject. Awake registers whichever component wakes, and both paths keep it alive across scene
 * loads. GetText maps a LabelID to a string for the current language, and SetImg turns on the one
 * child image under a given parent that matches that language. Neither method caches anything, so
 * each call reads the device language again.
 */
using UnityEngine;

public class LocalizationTool : MonoBehaviour
{
    #region FIELDS

    /// <summary>
    /// Backing field for Instance; it is written by Awake and by the Instance getter, and it stays
    /// null until one of them runs.
    /// </summary>
    private static LocalizationTool _Instance;

    /// <summary>
    /// Keys that GetText translates. A new value needs a case in every language block, because a
    /// block with no matching case leaves the result as the empty string.
    /// </summary>
    public enum LabelID
    {
        BEST,
        LEVEL,
        LOSE,
        REVIVE,
        SCORE,
        TAP_LEFT,
        TAP_RIGHT,
        TARGET,
        WIN
    }

    #endregion

    #region PROPERTY
    /// <summary>
    /// Lazy accessor, so callers need no LocalizationTool placed in the scene beforehand; the first
    /// call finds or creates one, and later calls return the stored field.
    /// </summary>
    public static LocalizationTool Instance
    {
        get
        {
            //if instance is empty, find instance in currently scene
            if (_Instance == null)
            {
                // Searches the loaded objects first, so a LocalizationTool placed in a scene is
                // reused rather than duplicated.
                _Instance = FindObjectOfType(typeof(LocalizationTool)) as LocalizationTool;
                //if still empty, create a new LocalizationTool
                if (_Instance == null)
                {
                    // Reached only when no component exists anywhere; the GameObject is marked to
                    // survive scene loads before the component is added.
                    GameObject newObject = new GameObject("_LocalizationTool");
                    DontDestroyOnLoad(newObject);
                    // AddComponent runs Awake at once, and Awake already sets _Instance to this
                    // component, so this assignment stores the same reference again.
                    _Instance = newObject.AddComponent<LocalizationTool>();
                }
            }
            return _Instance;
        }
    }
    #endregion

    #region BUILT-IN METHODS

    // Use this for initialization
    void Awake()
    {
        // Assigned unconditionally, so when a second LocalizationTool wakes it becomes the one
        // Instance returns, and the earlier one stays alive but is no longer referenced here.
        _Instance = this;
        // Keeps the object alive across scene changes so later scenes keep the same instance
        // instead of building another.
        DontDestroyOnLoad(_Instance.gameObject);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    #endregion

    #region PUBLIC METHODS

    /// <summary>
    /// Two-level switch: the outer one picks a language block from the device language, the inner
    /// one picks the label inside that block. For example, on a German system
    /// GetText(LabelID.SCORE) returns "ERGEBNIS", and on a system set to Italian it reaches the
    /// default block and returns "SCORE".
    /// </summary>
    public string GetText(LabelID id)
    {
        // Returned unchanged when the inner switch has no case for id, such as an integer cast to
        // LabelID that is outside the enum.
        string text = string.Empty;

        // Read again on every call, so labels follow the operating system language and no in-game
        // setting is consulted.
        switch (Application.systemLanguage)
        {
            // The explicit English block and the default block differ only in the two tap labels:
            // English returns "TOUCH LEFT TO BRAKE" while the default returns "TAP LEFT TO BRAKE".
            case SystemLanguage.English:
                switch (id)
                {
                    case (LabelID.BEST):
                        text = "BEST";
                        break;

                    case (LabelID.LEVEL):
                        text = "LEVEL";
                        break;

                    case (LabelID.LOSE):
                        text = "LOSE";
                        break;

                    case (LabelID.REVIVE):
                        text = "REVIVE";
                        break;

                    case (LabelID.SCORE):
                        text = "SCORE";
                        break;

                    case (LabelID.TAP_LEFT):
                        text = "TOUCH LEFT TO BRAKE";
                        break;

                    case (LabelID.TAP_RIGHT):
                        text = "TOUCH RIGHT TO ACCELERATE";
                        break;

                    case (LabelID.TARGET):
                        text = "TARGET";
                        break;

                    case (LabelID.WIN):
                        text = "WIN";
                        break;
                }
                break;

            // French maps WIN to the same "WIN" text the English blocks use; every other French
            // label differs from English.
            case SystemLanguage.French:
                switch (id)
                {
                    case (LabelID.BEST):
                        text = "MEILLEUR";
                        break;

                    case (LabelID.LEVEL):
                        text = "NIVEAU";
                        break;

                    case (LabelID.LOSE):
                        text = "PERDRE";
                        break;

                    case (LabelID.REVIVE):
                        text = "RELANCER";
                        break;

                    case (LabelID.SCORE):
                        text = "BUT";
                        break;

                    case (LabelID.TAP_LEFT):
                        text = "TOUCHER GAUCHE FREIN";
                        break;

                    case (LabelID.TAP_RIGHT):
                        text = "TOUCHER DROIT ACCÉLÉRER";
                        break;

                    case (LabelID.TARGET):
                        text = "CIBLE";
                        break;

                    case (LabelID.WIN):
                        text = "WIN";
                        break;
                }
                break;
            case SystemLanguage.German:
                switch (id)
                {
                    case (LabelID.BEST):
                        text = "BESTE";
                        break;

                    case (LabelID.LEVEL):
                        text = "STUFE";
                        break;

                    case (LabelID.LOSE):
                        text = "VERLIEREN";
                        break;

                    case (LabelID.REVIVE):
                        text = "BELEBEN";
                        break;

                    case (LabelID.SCORE):
                        text = "ERGEBNIS";
                        break;

                    case (LabelID.TAP_LEFT):
                        text = "TIPPEN LINKS BREMSE";
                        break;

                    case (LabelID.TAP_RIGHT):
                        text = "TIPPEN RICHTIG BESCHLEUNIGEN";
                        break;

                    case (LabelID.TARGET):
                        text = "ZIEL";
                        break;

                    case (LabelID.WIN):
                        text = "SIEG";
                        break;
                }
                break;

            // Unlike the Latin-script blocks, these Russian strings are mostly lower case, so
            // layouts that size text for capitals may show them differently.
            case SystemLanguage.Russian:
                switch (id)
                {
                    case (LabelID.BEST):
                        text = "лучший";
                        break;

                    case (LabelID.LEVEL):
                        text = "уровень";
                        break;

                    case (LabelID.LOSE):
                        text = "потерять";
                        break;

                    case (LabelID.REVIVE):
                        text = "возрождать";
                        break;

                    case (LabelID.SCORE):
                        text = "Гол";
                        break;

                    case (LabelID.TAP_LEFT):
                        text = "кран слева тормоз";
                        break;

                    case (LabelID.TAP_RIGHT):
                        text = "кран право ускорять";
                        break;

                    case (LabelID.TARGET):
                        text = "цель";
                        break;

                    case (LabelID.WIN):
                        text = "выиграть";
                        break;
                }
                break;
            case SystemLanguage.Portuguese:
                switch (id)
                {
                    case (LabelID.BEST):
                        text = "SUPREMO";
                        break;

                    case (LabelID.LEVEL):
                        text = "NÍVEL";
                        break;

                    case (LabelID.LOSE):
                        text = "PERDER";
                        break;

                    case (LabelID.REVIVE):
                        text = "REVIVER";
                        break;

                    case (LabelID.SCORE):
                        text = "PONTO";
                        break;

                    case (LabelID.TAP_LEFT):
                        text = "TORNEIRA ESQUERDA FREIO";
                        break;

                    case (LabelID.TAP_RIGHT):
                        text = "TORNEIRA DIREITO ACELERAR";
                        break;

                    case (LabelID.TARGET):
                        text = "ALVO";
                        break;

                    case (LabelID.WIN):
                        text = "GANHAR";
                        break;
                }
                break;
            case SystemLanguage.Spanish:
                switch (id)
                {
                    case (LabelID.BEST):
                        text = "MEJOR";
                        break;

                    case (LabelID.LEVEL):
                        text = "NIVEL";
                        break;

                    case (LabelID.LOSE):
                        text = "PERDER";
                        break;

                    case (LabelID.REVIVE):
                        text = "RESUCITAR";
                        break;

                    case (LabelID.SCORE):
                        text = "PUNTUACIÓN";
                        break;

                    case (LabelID.TAP_LEFT):
                        text = "GRIFO IZQUIERDA FRENO";
                        break;

                    case (LabelID.TAP_RIGHT):
                        text = "GRIFO DERECHO ACELERAR";
                        break;

                    case (LabelID.TARGET):
                        text = "OBJETIVO";
                        break;

                    case (LabelID.WIN):
                        text = "VICTORIA";
                        break;
                }
                break;
            // Japanese and the Korean and Chinese blocks below use their own scripts, so the UI
            // font must contain those glyphs for the text to render.
            case SystemLanguage.Japanese:
                switch (id)
                {
                    case (LabelID.BEST):
                        text = "ベスト";
                        break;

                    case (LabelID.LEVEL):
                        text = "レベル";
                        break;

                    case (LabelID.LOSE):
                        text = "失う";
                        break;

                    case (LabelID.REVIVE):
                        text = "復活";
                        break;

                    case (LabelID.SCORE):
                        text = "スコア";
                        break;

                    case (LabelID.TAP_LEFT):
                        text = "クリック 左側 ブレーキ";
                        break;

                    case (LabelID.TAP_RIGHT):
                        text = "クリック 右側 加速します";
                        break;

                    case (LabelID.TARGET):
                        text = "ターゲット";
                        break;

                    case (LabelID.WIN):
                        text = "勝利";
                        break;
                }
                break;
            case SystemLanguage.Korean:
                switch (id)
                {
                    case (LabelID.BEST):
                        text = "베스트";
                        break;

                    case (LabelID.LEVEL):
                        text = "수평";
                        break;

                    case (LabelID.LOSE):
                        text = "잃다";
                        break;

                    case (LabelID.REVIVE):
                        text = "부활";
                        break;

                    case (LabelID.SCORE):
                        text = "점수";
                        break;

                    case (LabelID.TAP_LEFT):
                        text = "꼭지 왼쪽 브레이크";
                        break;

                    case (LabelID.TAP_RIGHT):
                        text = "꼭지 권리 가속";
                        break;

                    case (LabelID.TARGET):
                        text = "목표";
                        break;

                    case (LabelID.WIN):
                        text = "승리";
                        break;
                }
                break;
            // Only ChineseTraditional has a block; the other Chinese values of SystemLanguage fall
            // through to the default English text.
            case SystemLanguage.ChineseTraditional:
                switch (id)
                {
                    case (LabelID.BEST):
                        text = "最佳";
                        break;

                    case (LabelID.LEVEL):
                        text = "關卡";
                        break;

                    case (LabelID.LOSE):
                        text = "失敗";
                        break;

                    case (LabelID.REVIVE):
                        text = "復活";
                        break;

                    case (LabelID.SCORE):
                        text = "分數";
                        break;

                    case (LabelID.TAP_LEFT):
                        text = "點擊左邊屏幕減速";
                        break;

                    case (LabelID.TAP_RIGHT):
                        text = "點擊右邊屏幕加速";
                        break;

                    case (LabelID.TARGET):
                        text = "目標";
                        break;

                    case (LabelID.WIN):
                        text = "勝利";
                        break;
                }
                break;
            // Catches every language without its own case above, including unsupported ones, and
            // always yields English text.
            default://English
                switch (id)
                {
                    case (LabelID.BEST):
                        text = "BEST";
                        break;

                    case (LabelID.LEVEL):
                        text = "LEVEL";
                        break;

                    case (LabelID.LOSE):
                        text = "LOSE";
                        break;

                    case (LabelID.REVIVE):
                        text = "REVIVE";
                        break;

                    case (LabelID.SCORE):
                        text = "SCORE";
                        break;

                    case (LabelID.TAP_LEFT):
                        text = "TAP LEFT TO BRAKE";
                        break;

                    case (LabelID.TAP_RIGHT):
                        text = "TAP RIGHT TO ACCELERATE";
                        break;

                    case (LabelID.TARGET):
                        text = "TARGET";
                        break;

                    case (LabelID.WIN):
                        text = "WIN";
                        break;
                }
                break;
        }
        // Holds the one matched label string, or the empty string when no inner case matched.
        return text;
    }

    /// <summary>
    /// Expects imgParent to have direct children named exactly English, French, German, Russian,
    /// Portuguese, Spanish, Japanese and Korean. Transform.Find returns null for a missing name, so
    /// any missing child makes the call throw before the right image is shown.
    /// </summary>
    public void SetImg(Transform imgParent)
    {
        // All eight variants are hidden first, so only one stays active afterwards even when an
        // earlier call showed a different language.
        imgParent.Find("English").gameObject.SetActive(false);
        imgParent.Find("French").gameObject.SetActive(false);
        imgParent.Find("German").gameObject.SetActive(false);
        imgParent.Find("Russian").gameObject.SetActive(false);
        imgParent.Find("Portuguese").gameObject.SetActive(false);
        imgParent.Find("Spanish").gameObject.SetActive(false);
        imgParent.Find("Japanese").gameObject.SetActive(false);
        imgParent.Find("Korean").gameObject.SetActive(false);

        // There is no Chinese child here, so on a Traditional Chinese system GetText returns
        // Chinese labels while this method shows the English image through the default case.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                imgParent.Find("English").gameObject.SetActive(true);
                break;
            case SystemLanguage.French:
                imgParent.Find("French").gameObject.SetActive(true);
                break;
            case SystemLanguage.German:
                imgParent.Find("German").gameObject.SetActive(true);
                break;
            case SystemLanguage.Russian:
                imgParent.Find("Russian").gameObject.SetActive(true);
                break;
            case SystemLanguage.Portuguese:
                imgParent.Find("Portuguese").gameObject.SetActive(true);
                break;
            case SystemLanguage.Spanish:
                imgParent.Find("Spanish").gameObject.SetActive(true);
                break;
            case SystemLanguage.Japanese:
                imgParent.Find("Japanese").gameObject.SetActive(true);
                break;
            case SystemLanguage.Korean:
                imgParent.Find("Korean").gameObject.SetActive(true);
                break;
            // Every language without its own image, Chinese included, gets the English variant, so
            // one image is always active when the method finishes.
            default://English
                imgParent.Find("English").gameObject.SetActive(true);
                break;
        }
    }
    #endregion
}
