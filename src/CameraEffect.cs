using UnityEngine;

/// <summary>
/// Shakes the main camera, on the GameScene object.
/// </summary>
public class CameraEffect : MonoBehaviour
{
    private int _ShakeTimes;
    private float _ShakeRange;
    private Vector3 _CameraPos;

    /// <summary>
    /// Moves the camera by up to range, to either side, for that many frames, then puts it back.
    /// </summary>
    public void startShake(int times, float range)
    {
        if (_ShakeTimes == 0)
        {
            _CameraPos = GameScene._Instance._MainCamera.transform.position;
        }
        _ShakeTimes = times;
        _ShakeRange = range;
    }

    void Update()
    {
        if (_ShakeTimes > 0)
        {
            _ShakeTimes--;
            float offset = _ShakeTimes == 0 ? 0 : (_ShakeTimes % 2 == 0 ? _ShakeRange : -_ShakeRange);
            GameScene._Instance._MainCamera.transform.position = _CameraPos + new Vector3(offset, offset, 0);
        }
    }
}
