using UnityEngine;

/// <summary>
/// Fake store overlay that can be opened from either a video layout or a full-screen card. It
/// remembers which one opened it and, on close, hands control back to that caller's StoreClose.
/// </summary>
public class StoreShowManager : MonoBehaviour
{
	public GameObject storeObj;
	public UIButton closeBtn;

	bool video_ing;
	bool isvideo;
	FullScreenLayoutManager fullM;
	VideoLayoutManager videoM;

	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, Btn_CloseStoreBtnClick);
	}

	public void Show(FullScreenLayoutManager _full,VideoLayoutManager _video, bool _video_ing,bool _isvideo)
	{
		fullM = _full;
		videoM = _video;
		video_ing = _video_ing;
		isvideo = _isvideo;
		storeObj.SetActive(true);
	}

	public void Btn_CloseStoreBtnClick()
	{
		// video_ing picks the caller and the other reference is null, so the flag must match the
		// non-null argument given to Show.
		if (video_ing)
		{
			videoM.StoreClose();
		}
		else
		{
			fullM.StoreClose();
		}
		storeObj.SetActive(false);
	}
}
