/*
 * Moves the sofa cushion to a fixed spot for the answer, and on page 2 rolls the main camera.
 * BackUpGameObjectState saves the cushion's position before moving it, and RestoreGameObject puts
 * it back there.
 */
using UnityEngine;
using DG.Tweening;

public class Answer61 : AnswerBase 
{   
    private GameObject m_SofaCusionObj;
    private Vector3 m_SofaCusionPosBK;

    protected override void BackUpGameObjectState()
    {
        GameObject roomController = GameObject.FindWithTag("RoomController").gameObject;
        m_SofaCusionObj = roomController.transform.Find( "Yoshitsu/yo_sofa_cusion_one" ).gameObject;
        m_SofaCusionPosBK = m_SofaCusionObj.transform.localPosition;
        m_SofaCusionObj.transform.localPosition = new Vector3( -7.74f, 0.96f, 2.516f );
    }

    protected override void SetObjectState()
    {
        int page = m_PageNo + 1;
        switch( page )
        {
            case 2:
                // The Euler angles keep the camera's X and Y; only Z is set to 180, which turns
                // the view upside down.
                Vector3 cameraAngle = Camera.main.transform.localRotation.eulerAngles;
                cameraAngle.z = 180f;
                Camera.main.transform.localRotation = Quaternion.Euler( cameraAngle );
                break;
        }
    }

    protected override void RestoreGameObject()
    {
        m_SofaCusionObj.transform.localPosition = m_SofaCusionPosBK;
    }
}
