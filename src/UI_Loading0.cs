/*
 * Plays the first splash screen. After 3 s Update darkens the camera background by 0.02 per
 * channel each frame until blue reaches 0. At 4 s it loads the UILoading scene.
 */
using UnityEngine;

public class UI_Loading0 : MonoBehaviour
{
    private Camera _MainCamera;
    private bool _StartColorChange = false;


    void Start()
    {
        _MainCamera = transform.GetComponent<Camera>();

        Invoke("StartColorChange", 3);
        Invoke("OnLoaded", 4);
    }

    void Update()
    {				
        // The flag keeps the color unchanged for the first 3 seconds. The blue check stops the
        // fade at 0.
        if (_MainCamera.backgroundColor.b > 0 && _StartColorChange)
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

    void OnLoaded()
    {		
        Application.LoadLevel("UILoading");
    }
}
