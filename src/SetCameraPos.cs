/*
 * Looks up one screen's camera pose in the Data/RoomCameraPos resource, taking the first row of
 * the first sheet whose screen number matches; with no match the returned info keeps whatever
 * values a new ScreenCameraInfo starts with.
 */
using UnityEngine;

public class SetCameraPos
{
	private ScreenCameraInfo screenCameraPos;

	//スクリーンナンバーに合わせてカメラ位置の情報を返す
	public ScreenCameraInfo ScreenPos(int _screenNo)
	{
		ScreenCameraInfo _set = new ScreenCameraInfo ();

		Entity_CameraPos _data = Resources.Load ("Data/RoomCameraPos") as Entity_CameraPos;

		foreach (Entity_CameraPos.Param _param in _data.sheets [0].list) 
		{
			if (_param.screen == _screenNo) 
			{
				_set.cameraPos = new Vector3 (_param.posx, _param.posy, _param.posz);
				_set.cameraRotate = new Vector3 (_param.rotatex, _param.rotatey, _param.rotatez);
				_set.cameraFOV = _param.fov;
				_set.camera919FOV = _param.fov919;
				_set.camera12FOV = _param.fov12;
				break;
			}
		}

		return _set;
	}
}
