using UnityEngine;

public class OpenURLOnClick : MonoBehaviour
{
	/// <summary>
	/// NGUI click handler that opens the link under the last touch point, if the label has one
	/// there.
	/// </summary>
	private void OnClick()
	{
		UILabel component = base.GetComponent<UILabel>();
		if (component != null)
		{
			string urlAtPosition = component.GetUrlAtPosition(UICamera.lastWorldPosition);
			if (!string.IsNullOrEmpty(urlAtPosition))
			{
				Application.OpenURL(urlAtPosition);
			}
		}
	}
}
