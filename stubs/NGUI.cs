// Stand-in for the NGUI widgets. A renderer is not rebuilt: each widget only holds what it shows.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public Color color = Color.white;
    public int width;
    public int height;
}

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
    public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
    public float value;
}
