/*
 * Plays the second splash screen. It creates the global controller prefab only once per
 * application run and mutes music. It then schedules three timed steps. From 1 s the camera
 * background brightens each frame, from 3.5 s it darkens, and at 4.5 s UIMain loads. Update does
 * the fading, driven by the two flags that the timed methods set.
 */
using UnityEngine;


public class UI_Loading : MonoBehaviour
{
    private Camera _MainCamera;		
    public Transform _title;
    public GameObject _GameGlobalControllerPrefab;
    private GameObject _GameGlobalControllerClone;
	
    /// <summary>
    /// Static, so it survives scene loads. Returning to this scene does not create a second
    /// controller.
    /// </summary>
    public static bool _DidGameGlobalControllerCreate = false;
	
    private bool _StartColorChange = false;
    private bool _StartColorChangeBack = false;

    void Start()
    {
        _MainCamera = transform.GetComponent<Camera>();


        if (!_DidGameGlobalControllerCreate)
        {
            _GameGlobalControllerClone = Instantiate(_GameGlobalControllerPrefab) as GameObject;
            _DidGameGlobalControllerCreate = true;
        }

        Invoke("StartColorChange", 1);
        Invoke("StartColorChangeBack", 3.5f);	
        Invoke("OnLoaded", 4.5f);

        AudioController.Instance.musicOff();


    }

    void Update()
    {						
        // Adds 0.01 per channel per frame while blue is below 1. The fade speed therefore follows
        // the frame rate: about 100 frames from black to full.
        if (_MainCamera.backgroundColor.b < 1 && _StartColorChange)
        {
            _MainCamera.backgroundColor = new Color(
                _MainCamera.backgroundColor.r + .01f,
                _MainCamera.backgroundColor.g + .01f,
                _MainCamera.backgroundColor.b + .01f
            );
        }
        // Darkens twice as fast as it brightened (0.02 per frame) until blue reaches 0.
        if (_MainCamera.backgroundColor.b > 0 && _StartColorChangeBack)
        {
            _MainCamera.backgroundColor = new Color(
                _MainCamera.backgroundColor.r - .02f,
                _MainCamera.backgroundColor.g - .02f,
                _MainCamera.backgroundColor.b - .02f
            );
        }
    }

    void StartColorChange()
    {
        _StartColorChange = true;
    }

    void StartColorChangeBack()
    {
        // Clears the brighten flag first so the two Update branches never run in the same frame.
        _StartColorChange = false;
        _StartColorChangeBack = true;
    }


    void OnLoaded()
    {		
        Application.LoadLevel("UIMain");
    }
}
