/*
 * Routes a product purchase by platform. In debug mode and in the Windows editor, the success
 * callback fires at once with the product name. On iPhone and Android, both callbacks are stored
 * on AdPayCallback.Instance and the charge goes to SwiftSDK.newDoCharge.
 */
using System;
using UnityEngine;
using UnityEngine.Scripting;
using LitJson;

public sealed class PaymentTool
{
    public static void PurchaseProduct(string payname,int position ,int level,Action<string> sucessCallback, Action<string> failCallback = null)
    {
        Debug.Log("+++ payname:"+payname+"   position:"+position+"   level:"+ level);
        // The debug check comes before the sku is recorded, so a debug run leaves
        // AdPayCallback._sku unchanged.
        if (LogoManager.isDebug)
        {
            if (sucessCallback != null)
            {
                sucessCallback.Invoke(payname);
            }
            return;
        }
        // The sku is set before the platform check, so it is also written on platforms that take
        // none of the branches below. This method invokes no callback on those platforms.
        AdPayCallback._sku = payname;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AdPayCallback.Instance.SetCallback(sucessCallback, failCallback);
            SwiftSDK.newDoCharge(payname, position,level);
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (sucessCallback != null)
            {
                sucessCallback.Invoke(payname);
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            AdPayCallback.Instance.SetCallback(sucessCallback, failCallback);

            SwiftSDK.newDoCharge(payname, position,level);
        }
    }
}
