/*
 * Scales the NGUI root's manual height so that screens taller than the 640x1136 shape get more
 * virtual height.
 */
using UnityEngine;
using PelbeLor.Library.Unity;

[RequireComponent(typeof(UIRoot))]
public class UIRootAdjustment : MonoBehaviour
{
	#region Private Variables
    private UIRoot mRoot;
    private bool m_isAdjust;
	private float targetHeight = 1136.0f;
	private float targetWidth = 640.0f;
    private float baseHeight = 720.0f;
	#endregion


    #region Private Functions
    private void Update()
	{
		if(m_isAdjust)
		{
			return;
		}

		mRoot = GetComponent<UIRoot>();

		// At 750x1334 this is 720 × 1.7787 / 1.775 ≈ 721.5, which rounds to 721. A 640x1136 screen
		// gives exactly 720.
		mRoot.manualHeight = Mathf.RoundToInt((baseHeight * ((float)Screen.height / (float)Screen.width)) / 
                                              (targetHeight / targetWidth));
        
		UICamera.onScreenResize();	

		m_isAdjust = false;
	}
	#endregion
}
