// Stand-in of the NGUI interface kit's widgets, scroll view and tweens, for running the game's
// scripts off the engine. NGUI's classes live in the global namespace.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = new Color(1, 1, 1);
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
}

public class UIScrollView : MonoBehaviour
{
    // Moves the scroll view's own transform, as a drag does.
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
    }
}

// Moves a factor from 0 to 1 (or back) over the duration, a frame at a time, and applies it.
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float factor;
    private int _Direction;

    public void Play() => PlayForward();
    public void PlayForward() => _Direction = 1;
    public void PlayReverse() => _Direction = -1;

    public void ResetToBeginning()
    {
        factor = _Direction < 0 ? 1 : 0;
        OnUpdate(factor);
    }

    protected void Update()
    {
        if (_Direction != 0)
        {
            factor = Mathf.Clamp(factor + _Direction * Engine.FrameTime / duration, 0, 1);
            OnUpdate(factor);
            if (factor == 0 || factor == 1)
            {
                _Direction = 0;
            }
        }
    }

    protected abstract void OnUpdate(float f);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) => transform.localPosition = Vector3.Lerp(from, to, f);
}

public class TweenColor : UITweener
{
    public Color from, to = new Color(1, 1, 1);
    protected override void OnUpdate(float f) => GetComponent<UIWidget>().color = Color.Lerp(from, to, f);
}

public class TweenScale : UITweener
{
    public Vector3 from, to = Vector3.one;
    protected override void OnUpdate(float f) => transform.localScale = Vector3.Lerp(from, to, f);
}
