/*
 * Gives an orthographic camera's visible world area as bounds centred on its position, using the
 * screen's aspect ratio; size 5 at 16:9 spans 17.8 by 10, with zero depth.
 */
using UnityEngine;

public static class CameraExtensions
{
    public static Bounds OrthographicBounds(this Camera camera)
    {
        float screenAspect = (float)Screen.width / (float)Screen.height;
        float cameraHeight = camera.orthographicSize * 2;
        return new Bounds(
            camera.transform.position,
            new Vector3(cameraHeight * screenAspect, cameraHeight, 0));
    }
}
