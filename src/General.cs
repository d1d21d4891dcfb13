/*
 * Turns Unity touch and mouse input into Gesture calls each frame, in three passes. The first two
 * forward every touch and the left and right mouse buttons as down, held or up events. The third
 * reduces the frame to one InputEvent and runs a drag state machine on it. lastPos,
 * draggingInitiated and dragging persist between frames, so Gesture.Dragging gets per-frame
 * movement and Gesture.DraggingEnd closes a drag.
 */
using UnityEngine;

public class General : MonoBehaviour
{
    /// <summary>
    /// Position from the previous Down or held event, updated on every held frame whether it moved
    /// or not. Each delta spans one frame, and DraggingEnd uses this when input stops without an
    /// Up.
    /// </summary>
    private Vector2 lastPos;
    private bool dragging;
    /// <summary>
    /// Set once a press has a reference position, so the next held frame can compute a delta. A
    /// still frame or a release clears it.
    /// </summary>
    private bool draggingInitiated;

    void Start()
    {
    }

    void Update()
    {
        #region TouchInfo
        if (Input.touchCount > 0)
        {
            foreach (var touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    Gesture.OnTouchDown(touch.position);
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    Gesture.OnTouchUp(touch.position);
                }
                else
                {
                    // Every phase other than Began and Ended, including Moved, Stationary and
                    // Canceled, is reported as a held touch.
                    Gesture.OnTouch(touch.position);
                }
            }
        }
        #endregion TouchInfo
        #region MouseInfo
        if (Input.GetMouseButtonDown(0))
        {
            Gesture.OnMouse1Down(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Gesture.OnMouse1Up(Input.mousePosition);
        }
        else if (Input.GetMouseButton(0))
        {
            Gesture.OnMouse1(Input.mousePosition);
        }
        // This is a separate if chain, so left and right button events can both be forwarded in
        // the same frame.
        if (Input.GetMouseButtonDown(1))
        {
            Gesture.OnMouse2Down(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(1))
        {
            Gesture.OnMouse2Up(Input.mousePosition);
        }
        else if (Input.GetMouseButton(1))
        {
            Gesture.OnMouse2(Input.mousePosition);
        }
        #endregion MouseInfo
        #region DragInfo

        //mouse and mobile devices are on the same flow
        //if there is no touch we use the mouse buttons

        InputEvent inEvent = new InputEvent();
        
        // Only a single touch feeds the drag logic; two or more touches leave inEvent as
        // constructed above.
        if (Input.touchCount == 1)
        {
            Touch touch = Input.touches[0];
            _InputState inputState = touch.phase == TouchPhase.Began ? _InputState.Down : ((touch.phase == TouchPhase.Ended) ? _InputState.Up : _InputState.On);
            inEvent = new InputEvent(touch.position, _InputType.Touch, inputState);
        }
        else if (Input.touchCount == 0)
        {
            // Checks stop at the first match, so the left button wins when both are active and at
            // most one mouse event is produced.
            if (Input.GetMouseButtonDown(0))
            {
                inEvent = new InputEvent(Input.mousePosition, _InputType.Mouse1, _InputState.Down);
            }
            else if (Input.GetMouseButton(0))
            {
                inEvent = new InputEvent(Input.mousePosition, _InputType.Mouse1, _InputState.On);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                inEvent = new InputEvent(Input.mousePosition, _InputType.Mouse1, _InputState.Up);
            }
            else if (Input.GetMouseButtonDown(1))
            {
                inEvent = new InputEvent(Input.mousePosition, _InputType.Mouse2, _InputState.Down);
            }
            else if (Input.GetMouseButton(1))
            {
                inEvent = new InputEvent(Input.mousePosition, _InputType.Mouse2, _InputState.On);
            }
            else if (Input.GetMouseButtonUp(1))
            {
                inEvent = new InputEvent(Input.mousePosition, _InputType.Mouse2, _InputState.Up);
            }
        }

        //**************************************************************
        //start the dragging event by sending down/on/up to the Gesture

        if (inEvent.inputType != _InputType.None)
        {
            if (inEvent.inputState == _InputState.Down)
            {
                lastPos = inEvent.pos;
                draggingInitiated = true;
            }
            else if (inEvent.inputState == _InputState.On)
            {
                Vector2 pos = inEvent.pos;

                // A held frame with no prior Down, or the first held frame after a still one, only
                // arms the drag and reports no movement.
                if (!draggingInitiated)
                {
                    draggingInitiated = true;
                }
                else
                {
                    Vector2 dif = pos - lastPos;

                    // Any nonzero movement counts. For example, lastPos (10,10) and pos (13,14)
                    // give dif (3,4) with magnitude 5, and Dragging receives that delta.
                    if (Mathf.Abs(dif.magnitude) > 0)
                    {
                        dragging = true;

                        // The button number for DragInfo is 1 for left, 2 for right and 0 for
                        // touch.
                        int mouseButton = 0;
                        if (inEvent.inputType == _InputType.Mouse1)
                            mouseButton = 1;
                        else if (inEvent.inputType == _InputType.Mouse2)
                            mouseButton = 2;

                        DragInfo dragInfo = new DragInfo(mouseButton, pos, dif);
                        Gesture.Dragging(dragInfo);
                    }
                    else
                    {
                        // A still frame disarms the drag, so the next moving frame only re-arms it
                        // and its delta is not reported. Meanwhile dragging stays true, so a later
                        // release still ends the drag.
                        draggingInitiated = false;
                    }
                }

                lastPos = inEvent.pos;
            }
            else if (inEvent.inputState == _InputState.Up)
            {
                if (dragging)
                {
                    //drag end
                    dragging = false;
                    Gesture.DraggingEnd(inEvent.pos);
                }

                if (draggingInitiated)
                {
                    draggingInitiated = false;
                }
            }
        }
        else
        {
            // With no input this frame, any drag ends at the last known position, since there is
            // no current one.
            if (dragging)
            {
                //drag end
                dragging = false;
                Gesture.DraggingEnd(lastPos);
            }

            if (draggingInitiated)
            {
                draggingInitiated = false;
            }
        }
        //*************************************************************
        #endregion DragInfo
    }
}
