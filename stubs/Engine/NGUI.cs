// Stand-in for the NGUI widgets the scripts use: labels, sprites with their atlas, sliders and the
// button being pressed. Nothing is drawn; the values are only kept.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color;
    public int width, height;
    public Vector2 localSize => new Vector2(width, height);
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName;
    public UIAtlas atlas;
}

public class UISpriteData
{
    public string name;
    public int width, height;
}

/// <summary>Blank placeholder sprites: only their names and sizes, as the scene gives them.</summary>
public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name) => spriteList.Find(s => s.name == name);
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIButton : MonoBehaviour
{
    public static UIButton current;
}
