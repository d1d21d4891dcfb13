/*
 * Provides a colour picker that samples a spectrum texture at the position of a draggable thumb
 * sprite. Pressing or dragging moves the thumb to the pointer and then reads the texel under it
 * into Value. The Value setter notifies onChange listeners only when the colour actually changes.
 * Start caches the thumb transform, widget and texture, so it must run before any other member is
 * used.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyColorPicker : UIWidgetContainer
{
	/// <summary>
	/// Event listeners that will be notified of changes.
	/// </summary>

	public List<EventDelegate> onChange = new List<EventDelegate>();

	/// <summary>
	/// Current value.
	/// </summary>

	[HideInInspector][SerializeField] protected Color mValue = Color.white;
	
	[SerializeField] private UITexture	colorSpectrum;
	[SerializeField] private UISprite	thumb;

	private Transform thumbTrans;
	private UIWidget uiWidget;
	private Texture2D texture;

	/// <summary>
	/// Current value of the picker.
	/// </summary>
	public Color Value
	{
		get {
			return mValue;
		}
		set {
			// Listeners fire only on a real change and only while the picker is active, so
			// assigning the same colour again raises no event.
			if (!Utility.CompareColorEquality(mValue,value)) {
				mValue = value;
				if (NGUITools.GetActive(this) && EventDelegate.IsValid(onChange)){
					EventDelegate.Execute(onChange);
				}
			}
		}
	}

	private static MyColorPicker current = null;
	/// <summary>
	/// Looks up the first picker in the scene on first access and caches it; the result is null if
	/// no picker exists.
	/// </summary>
	public static MyColorPicker Instance {
		get {
			if (current == null)
				current = FindObjectOfType(typeof(MyColorPicker)) as MyColorPicker;
			return current;
		}
	}
	
	void Start()
	{
		thumbTrans = thumb.transform;
		uiWidget = GetComponent<UIWidget>();
		texture = colorSpectrum.mainTexture as Texture2D;
		Value = GetColor();
	}

	void OnPress (bool pressed)
	{
		if (pressed) {
			UpdateThumbPosition();
			Value = GetColor();
		}
	}

	void OnDrag (Vector2 delta)
	{
		UpdateThumbPosition();
		Value = GetColor();
	}
	
	Color GetColor()
	{
		// Maps the thumb's local position, which runs from minus half to plus half of the widget
		// size, onto texture coordinates from 0 to 1. With width 200 and x = 50, u = (50 + 100) /
		// 200 = 0.75.
		return texture.GetPixelBilinear( (thumbTrans.localPosition.x + uiWidget.width * 0.5f) / uiWidget.width,
										(thumbTrans.localPosition.y + uiWidget.height * 0.5f) /uiWidget.height);
	}
	
	void UpdateThumbPosition()
	{
		// Converts the pointer position to a viewport fraction clamped to 0–1 and places the thumb
		// there in world space. The local position is then clamped to the widget's bounds so
		// sampling stays inside the spectrum.
		Vector2 poz = UICamera.lastEventPosition;
		poz.x = Mathf.Clamp01(poz.x / Screen.width);
		poz.y = Mathf.Clamp01(poz.y / Screen.height);
		thumbTrans.position = UICamera.currentCamera.ViewportToWorldPoint(poz);
		thumbTrans.localPosition = new Vector2(	Mathf.Clamp(thumbTrans.localPosition.x, -uiWidget.width * 0.5f,	uiWidget.width * 0.5f),
												Mathf.Clamp(thumbTrans.localPosition.y, -uiWidget.height * 0.5f, uiWidget.height * 0.5f));
	}

	public Vector3 GetThumbPosition()
	{
		return thumbTrans.localPosition;
	}

	public void SetThumbPosition(Vector3 pos)
	{
		thumbTrans.localPosition = pos;
		// Resamples the colour so Value matches the restored thumb position.
		Value = GetColor();
	}
}
