/*
 * End card for fake ads, shown either as a video end screen or as a standalone full-screen ad,
 * depending on the flag given to Show. Closing reports back to FakeAdsTool, as a finished rewarded
 * video when isvideo and otherwise as a closed full-screen ad. The download button opens the
 * store, and closing the store closes this card too.
 */
using UnityEngine;

public class FullScreenLayoutManager : MonoBehaviour
{
	FakeFullScreenData fullData;
	FakeVideoData videoData;

	public UISprite bgPicture;
	public UIButton closeBtn;
	public UIButton downloadBtn;

	public GameObject videoShowObj;
	public GameObject fullScreenShowObj;

	StoreShowManager store;

	bool isvideo;


	void Start()
	{
		EventDelegate.Add(closeBtn.onClick, Btn_CloseBtnClick);
		EventDelegate.Add(downloadBtn.onClick, Btn_DownLoadBtnClick);
	}

	public void Show(StoreShowManager _store, FakeFullScreenData _fullData, FakeVideoData _videoData, bool _isvideo)
	{
		store = _store;
		fullData = _fullData;
		videoData = _videoData;
		isvideo = _isvideo;

		//show videoObj or fullscreenObj
		videoShowObj.SetActive(_isvideo);
		fullScreenShowObj.SetActive(!_isvideo);

		gameObject.SetActive(true);
	}

	public void Btn_CloseBtnClick()
	{
		if (isvideo)
		{
			// Closing the end card of a rewarded video counts as watching it to the end, so the
			// success callback runs.
			FakeAdsTool.ins.HideFakeVideo(true);
		}
		else
		{
			FakeAdsTool.ins.HideFakeFullScreen();
		}
		gameObject.SetActive(false);
	}

	public void Btn_DownLoadBtnClick()
	{
		//Show storeObj
		store.Show(this,null, false, isvideo);
	}

	public void StoreClose()
	{
		Btn_CloseBtnClick();
	}
}
