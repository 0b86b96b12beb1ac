// Stand-in for the NGUI widget kit: the members the game's scripts call, without drawing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width;
    public int height;
    public float alpha = 1f;

    /// <summary>Sizes the widget to its texture; a widget with no texture of its own keeps its size.</summary>
    public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;

    public override void MakePixelPerfect()
    {
        if (sprite2D == null) return;
        width = (int)sprite2D.rect.width;
        height = (int)sprite2D.rect.height;
    }
}

public class UITexture : UIWidget { }

public class UIPanel : MonoBehaviour
{
    public int depth;
    public int startingRenderQueue = 3000;
}

public class UIScrollView : MonoBehaviour
{
    /// <summary>Scrolls the content back to its start.</summary>
    public void ResetPosition() { transform.localPosition = Vector3.zero; }
}

public class UIToggle : MonoBehaviour
{
    public bool value;

    public void Set(bool state) { value = state; }
}

/// <summary>While enabled, moves its transform from `from` to `to` over `duration` seconds of real time, then disables itself.</summary>
public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    private float factor;

    /// <summary>Plays on from where the tween stands.</summary>
    public void PlayForward() { enabled = true; }

    private void Update()
    {
        factor = System.Math.Min(1f, factor + Time.unscaledDeltaTime / duration);
        Sample(factor);
        if (factor >= 1f) enabled = false;
    }

    protected virtual void Sample(float factor) { }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener { }

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenAlpha : UITweener { }
