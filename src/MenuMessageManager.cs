using System;
using UnityEngine;

/// <summary>
/// The message box: a text, an optional image and extra text, an OK button and a Close button.
/// OK buys for PopupIAPRequest, acknowledges the result for PopupIAPResult and closes otherwise.
/// </summary>
public class MenuMessageManager : SingleMonoBehaviour<MenuMessageManager>
{
	[Header("Box")]
	public GameObject messageBox;
	public UILabel lblMessage;
	public UISprite imgMessage;
	public UILabel lblExtraText;

	[Header("Buttons")]
	public UIButton btnOK;
	public UILabel lblOK;
	public UIButton btnClose;

	private static Action closeEvent;

	private MessageBoxType messageBoxType;

	private bool canBeClosed;

	void Start()
	{
		EventDelegate.Add(btnOK.onClick, OnOKClicked);
		EventDelegate.Add(btnClose.onClick, OnCloseClicked);
	}

	/// <summary>
	/// The action runs once, the next time the box closes.
	/// </summary>
	public static void SetCloseEvent(Action _closeEvent)
	{
		closeEvent = _closeEvent;
	}

	/// <summary>
	/// OK shows only on a box that can be closed; the image by its enum name, unless None.
	/// </summary>
	public void Show(MessageBoxType type, string message, string okText, bool canBeClosed = false, bool closeButtonActive = false, MessageBoxImage image = MessageBoxImage.None, string extraText = "")
	{
		SetMessageBoxType(type);
		SetMessage(message);
		SetOKButtonText(okText);
		SetCanBeClosed(canBeClosed);
		SetOKButtonActive(canBeClosed);
		SetCloseButtonActive(closeButtonActive);
		imgMessage.gameObject.SetActive(image != MessageBoxImage.None);
		imgMessage.spriteName = image.ToString();
		lblExtraText.gameObject.SetActive(!string.IsNullOrEmpty(extraText));
		lblExtraText.text = extraText;
		messageBox.SetActive(true);
	}

	public void HideMessageBox()
	{
		messageBox.SetActive(false);
		if (closeEvent != null)
		{
			Action action = closeEvent;
			closeEvent = null;
			action();
		}
	}

	public void SetMessageBoxType(MessageBoxType type)
	{
		messageBoxType = type;
	}

	public void SetMessage(string message)
	{
		lblMessage.text = message;
	}

	public void SetCanBeClosed(bool canBeClosed)
	{
		this.canBeClosed = canBeClosed;
	}

	public void SetOKButtonActive(bool active)
	{
		btnOK.gameObject.SetActive(active);
	}

	public void SetCloseButtonActive(bool active)
	{
		btnClose.gameObject.SetActive(active);
	}

	public void SetOKButtonText(string text)
	{
		lblOK.text = text;
	}

	void OnOKClicked()
	{
		if (messageBoxType == MessageBoxType.PopupIAPRequest)
		{
			SingleMonoBehaviour<PopupIAPManager>.Instance.OnPopupSellRequestClicked();
		}
		else if (messageBoxType == MessageBoxType.PopupIAPResult)
		{
			// Closed first, so a box that the re-run action shows stays up.
			HideMessageBox();
			SingleMonoBehaviour<PopupIAPManager>.Instance.OnPopupSellResultClicked();
		}
		else
		{
			HideMessageBox();
		}
	}

	void OnCloseClicked()
	{
		if (canBeClosed)
		{
			HideMessageBox();
		}
	}
}
