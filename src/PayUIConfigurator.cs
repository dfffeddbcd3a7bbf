/*
 * Fills a purchase dialog from per-payType settings: the title, two hint texts, optional
 * descriptions, the close button and the buy button come from PayJsonData, and the cost comes from
 * PayData. The buy label is chosen first, because the first hint may be prefixed with it. Both
 * hints and the label then have "￥" replaced by the cost. Next the cancel button's visibility is
 * set, and when there is no cancel button the buy button is recentred and reskinned. Finally the
 * stored callback is told whether the cancel button shows.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class PayUIConfigurator
{
    /// <summary>
    /// Holds the callback passed to the latest PayUIConfig call; each call overwrites it, and
    /// passing null clears it, so only the last caller is notified.
    /// </summary>
    public static event PayUIConfigCallHander<bool> CancelBtConfigCall;
    public delegate void PayUIConfigCallHander<T>(T t);
    public static void PayUIConfig(PayType payType, EasyFontTextMesh Title, EasyFontTextMesh Hint1, EasyFontTextMesh Hint2, EasyFontTextMesh Desc1, EasyFontTextMesh Desc2, GameObject GetBt, GameObject CancelBt, tk2dSprite CloseBt, PayUIConfigCallHander<bool> cancelBtConfigCall = null)
    {
        // Stored before any configuring so that the invocation at the end of this call reaches
        // this caller's callback.
        CancelBtConfigCall = cancelBtConfigCall;
        float gemCost = PayData.Instance.GetCost(payType);
        //========================标题========================
        Title.text = PayJsonData.Instance.GetGiftTitle(payType);
        //========================描述/台词========================
        Hint1.gameObject.SetActive(PayJsonData.Instance.GetHintText1ActiveState(payType));
        Hint2.gameObject.SetActive(PayJsonData.Instance.GetHintText2ActiveState(payType));
        string payBtnName = "立即购买";
        // When JSON controls the button, the platform's PayButtonText wins, unless the version
        // type is ShenHe or GuangDian or the text is empty or "0", in which case the JSON button
        // text is used; otherwise PayData supplies the label.
        if (PayJsonData.Instance.GetIsJsonCtrlBt())
        {
            Debug.Log(string.Format("PayUIConfig PayButtonText : {0}", PlatformSetting.Instance.PayButtonText));
            if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.ShenHe ||
                PlatformSetting.Instance.PayVersionType == PayVersionItemType.GuangDian ||
                string.IsNullOrEmpty(PlatformSetting.Instance.PayButtonText) ||
                PlatformSetting.Instance.PayButtonText == "0")
            {
                payBtnName = PayJsonData.Instance.GetButtonText(payType, 0f);
            }
            else
            {
                payBtnName = PlatformSetting.Instance.PayButtonText;
            }
        }
        else
        {
            payBtnName = PayData.Instance.GetPayBtName(payType);
        }
        string hint1str = PayJsonData.Instance.GetHintText1(payType);
        if (PayJsonData.Instance.GetHintTextDependOnBt())
        {
            // The label is quoted and prepended, so label B and hint H give "\"B\"H".
            hint1str = "\"" + payBtnName + "\"" + hint1str;
        }
        Hint1.text = hint1str;
        Hint2.text = PayJsonData.Instance.GetHintText2(payType);
        Hint1.FontSize = PayJsonData.Instance.GetHint1FontSize(payType);
        // Size is kept equal to the font size just read from the JSON settings.
        Hint1.Size = Hint1.FontSize;
        Hint1.FontColorTop = PayJsonData.Instance.GetHintText1Color(payType);
        Hint1.FontColorBottom = PayJsonData.Instance.GetHintText1Color(payType);
        Hint2.FontSize = PayJsonData.Instance.GetHint2FontSize(payType);
        Hint2.Size = Hint2.FontSize;
        Hint2.FontColorTop = PayJsonData.Instance.GetHintText2Color(payType);
        Hint2.FontColorBottom = PayJsonData.Instance.GetHintText2Color(payType);
        // Shadow and outline colours are applied only where that effect is already enabled on the
        // text mesh.
        if (Hint1.EnableShadow)
        {
            Hint1.ShadowColor = PayJsonData.Instance.GetHintText1ShadowColor(payType);
        }
        if (Hint2.EnableShadow)
        {
            Hint2.ShadowColor = PayJsonData.Instance.GetHintText2ShadowColor(payType);
        }
        if (Hint1.EnableOutline)
        {
            Hint1.OutlineColor = PayJsonData.Instance.GetHintText1OutlineColor(payType);
        }
        if (Hint2.EnableOutline)
        {
            Hint2.OutlineColor = PayJsonData.Instance.GetHintText2OutlineColor(payType);
        }
        // Desc1 and Desc2 may be null and are then skipped; the hints and buttons are used without
        // null checks.
        if (Desc1 != null)
        {
            Desc1.gameObject.SetActive(PayJsonData.Instance.GetDescText1ActiveState(payType));
            Desc1.text = PayJsonData.Instance.GetDescText1(payType);
        }
        if (Desc2 != null)
        {
            Desc2.gameObject.SetActive(PayJsonData.Instance.GetDescText2ActiveState(payType));
            Desc2.text = PayJsonData.Instance.GetDescText2(payType);
        }
        //========================关闭按钮========================
        CloseBt.SetSprite(PayJsonData.Instance.GetCloseBtSprite(payType));
        CloseBt.scale = PayJsonData.Instance.GetCloseBtScale(payType);
        //========================立即购买========================
        GetBt.GetComponentInChildren<EasyFontTextMesh>().text = payBtnName;
        GetBt.GetComponent<BoxCollider>().size = PayJsonData.Instance.GetNowBuyOnClickArea(payType);
        //========================替换￥为宝石价格========================
        Hint1.text = Hint1.text.Replace("￥", gemCost.ToString());
        Hint2.text = Hint2.text.Replace("￥", gemCost.ToString());
        // Overwrites the label just assigned with its cost-substituted form.
        GetBt.GetComponentInChildren<EasyFontTextMesh>().text = payBtnName.Replace("￥", gemCost.ToString());
        if (PayJsonData.Instance.GetNeedShowCancelBt(payType))
        {
            CancelBt.SetActive(true);
            GetBt.SetActive(true);
        }
        else
        {
            CancelBt.SetActive(false);
            // Without a cancel button, the buy button moves to x = 0 keeping its y, and gets the
            // "btn_gift_get" sprite at unit scale on whichever tk2d sprite type it has.
            GetBt.transform.localPosition = new Vector3(0f, GetBt.transform.localPosition.y, 0);
            if (GetBt.GetComponentInChildren<tk2dSprite>())
            {
                GetBt.GetComponentInChildren<tk2dSprite>().SetSprite("btn_gift_get");
                GetBt.GetComponentInChildren<tk2dSprite>().scale = Vector3.one;
            }
            else if (GetBt.GetComponentInChildren<tk2dSlicedSprite>())
            {
                GetBt.GetComponentInChildren<tk2dSlicedSprite>().SetSprite("btn_gift_get");
                GetBt.GetComponentInChildren<tk2dSlicedSprite>().scale = Vector3.one;
            }
            // Dividing the Color by 255 scales each channel, e.g. 191 becomes about 0.75, putting
            // the outline colour in Unity's 0–1 range.
            GetBt.GetComponentInChildren<EasyFontTextMesh>().OutlineColor = new Color(191f,42f,84f, 255f) /255f;
        }
        if (!AutoGiftChecker.IsNoAutoGiftVer)
        {
            // The child must exist under GetBt, since Find's result is used directly.
            GetBt.transform.Find("UI_libao01_hg").gameObject.SetActive(true);
        }
        // Receives the same flag that decided the cancel button's visibility.
        if (CancelBtConfigCall != null)
            CancelBtConfigCall(PayJsonData.Instance.GetNeedShowCancelBt(payType));
    }
}
