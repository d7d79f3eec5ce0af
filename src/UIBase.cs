using UnityEngine;

/// <summary>
/// A screen or popup that UIManager hands the back key to.
/// </summary>
public abstract class UIBase : MonoBehaviour
{
    public abstract void Close();

    /// <summary>
    /// A shown screen closes and takes the key.
    /// </summary>
    public virtual bool OnBackPressed()
    {
        if (IsActive())
        {
            Close();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Deeper screens get the back key first; detail popups say 2.
    /// </summary>
    public virtual int GetDepth()
    {
        return 1;
    }

    public bool IsActive()
    {
        return gameObject.activeSelf;
    }
}
