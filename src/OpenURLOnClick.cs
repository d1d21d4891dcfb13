/*
 * When OnClick runs, opens the link in the attached UILabel at the UI camera's last hit point, if
 * there is one.
 */
using UnityEngine;

public class OpenURLOnClick : MonoBehaviour
{
	private void OnClick()
	{
		UILabel label = base.GetComponent<UILabel>();
		if (label != null)
		{
			string urlAtPosition = label.GetUrlAtPosition(UICamera.lastWorldPosition);
			if (!string.IsNullOrEmpty(urlAtPosition))
			{
				Application.OpenURL(urlAtPosition);
			}
		}
	}
}
