// Stand-in for the NGUI UI kit (a renderer, not rebuilt): widgets that hold what is set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
	public Color color = Color.white;
	public float alpha = 1f;

	/// <summary>
	/// Does nothing in this stub, unlike NGUI, which resizes the widget to its sprite's native
	/// size.
	/// </summary>
	public void MakePixelPerfect() { }
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIGrid : MonoBehaviour
{
	public bool repositionNow;

	public void Reposition() { repositionNow = false; }
}

public class UIScrollView : MonoBehaviour { }

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class UIScrollBar : UIProgressBar { }

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

public class UICamera : MonoBehaviour
{
	public static void onScreenResize() { }
}

public static class NGUITools
{
	public static void Destroy(Object obj) { Object.Destroy(obj); }
}
