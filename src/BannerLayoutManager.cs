/*
 * Shows a banner sprite in one of several layout slots, chosen by FakeBannerData.pos. Each slot
 * can have a close button, and pressing it hides every slot.
 */
using UnityEngine;

public class BannerLayoutManager : MonoBehaviour
{
    public UISprite[] layouts;
    public UIButton[] btnCloses = new UIButton[9];

    void Start()
    {
        for (int i = 0; i < layouts.Length; i++)
        {
            // Each layout needs a child named btnClose, and btnCloses needs at least as many
            // entries as layouts.
            btnCloses[i] = layouts[i].gameObject.transform.Find("btnClose").GetComponent<UIButton>();
            EventDelegate.Add(btnCloses[i].onClick, Btn_CloseClick);
        }
    }



    public void Show(FakeBannerData _data)
    {
        // pos is cast to an index into both arrays, so BannerPos values must line up with the
        // order of layouts.
        layouts[(int)_data.pos].spriteName = _data.bannerName;
        layouts[(int)_data.pos].gameObject.SetActive(true);
        if (!_data.canClose)
        {
            btnCloses[(int)_data.pos].gameObject.SetActive(false);
        }
        else
        {
            btnCloses[(int)_data.pos].gameObject.SetActive(true);
        }
    }



    public void HideAllLayout()
    {
        for (int i = 0; i < layouts.Length; i++)
        {
            layouts[i].gameObject.SetActive(false);
        }
    }

    public void Btn_DownLoadClick()
    {

    }

    public void Btn_CloseClick()
    {
        HideAllLayout();
    }
}
