// Stand-in for the NGUI widgets and helpers the scripts use. Widgets keep what is set; nothing is
// drawn. A click is the host sending OnClick or a button's message, as NGUI would.
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
    public Font trueTypeFont;
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public Color color = Color.white;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIScrollBar : MonoBehaviour
{
    public float value;
}

public class UICamera
{
    public enum ControlScheme { Mouse, Touch, Controller }
    public static ControlScheme currentScheme = ControlScheme.Touch;

    /// <summary>Only a controller highlights; this host plays touch.</summary>
    public static bool IsHighlighted(GameObject go) { return currentScheme == ControlScheme.Controller; }
}

public static class NGUITools
{
    /// <summary>The first live camera on that layer.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        return UnityHost.Live<Camera>().FirstOrDefault(c => c.gameObject.layer == layer);
    }
}
