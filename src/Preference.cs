using UnityEngine;

public class Preference : MonoBehaviour
{
    public Camera mainCamera;

    // Use this for initialization
    void Start()
    {			
        // Forces 16:9 whatever the screen shape, and caps the game at 60 fps.
        mainCamera.aspect = 1.7778f;
        Application.targetFrameRate = 60;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
