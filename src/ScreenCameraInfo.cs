/*
 * Holds a camera position, a rotation and up to three field-of-view values; which of them get set
 * depends on the constructor used.
 */
using UnityEngine;

public class ScreenCameraInfo
{
    //カメラの位置
    public Vector3 cameraPos;

    //カメラの回転
    public Vector3 cameraRotate;

    //カメラの視野角
    public float cameraFOV;

    //ヒント９と１９
    public float camera919FOV;

    //ヒント１と２
    public float camera12FOV;

    public ScreenCameraInfo(Vector3 _cameraPos, Vector3 _cameraRotate,
                               float _cameraFOV, float _camera919FOV, float _camera12FOV)
    {
        cameraPos = _cameraPos;
        cameraRotate = _cameraRotate;
        cameraFOV = _cameraFOV;
        camera919FOV = _camera919FOV;
        camera12FOV = _camera12FOV;
    }

    /// <summary>
    /// This form leaves camera12FOV at 0, the float default.
    /// </summary>
    public ScreenCameraInfo(Vector3 _cameraPos, Vector3 _cameraRotate,
                            float _cameraFOV, float _camera919FOV)
    {
        cameraPos = _cameraPos;
        cameraRotate = _cameraRotate;
        cameraFOV = _cameraFOV;
        camera919FOV = _camera919FOV;
    }

    /// <summary>
    /// This form leaves both camera919FOV and camera12FOV at 0.
    /// </summary>
    public ScreenCameraInfo(Vector3 _cameraPos, Vector3 _cameraRotate,
                               float _cameraFOV)
    {
        cameraPos = _cameraPos;
        cameraRotate = _cameraRotate;
        cameraFOV = _cameraFOV;
    }

    /// <summary>
    /// Only this form gives non-zero alternate FOVs: 90, 99.7 and 96.5, with position and rotation
    /// at zero.
    /// </summary>
    public ScreenCameraInfo()
    {
        cameraPos = Vector3.zero;
        cameraRotate = Vector3.zero;
        cameraFOV = 90;
        camera919FOV = 99.7f;
        camera12FOV = 96.5f;
    }

}
