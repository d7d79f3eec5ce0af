/*
 * Forwards a button click to the purchase manager, using the product id set on this component.
 */
using UnityEngine;
using PelbeLor; 
using PelbeLor.Library.Unity;
using PelbeLor.Library.Data;

public class UIPurchaseButton : MonoBehaviour
{
	#region Public Variables
	public string purchaseId;
	#endregion

	public void OnClickBt()
	{
		TMonoSingleton<PurchaseManager>.Instance.Purchase(purchaseId);
	}
}
