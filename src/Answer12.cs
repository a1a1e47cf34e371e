/*
 * Turns four boat objects for the first answer page and puts them back afterward.
 * BackUpGameObjectState finds them under RoomController and saves their local rotations,
 * SetObjectState rotates them, and RestoreGameObject writes the saved rotations back.
 */
using UnityEngine;
using DG.Tweening;

public class Answer12 : AnswerBase 
{   
    private GameObject[] m_FuneObj = new GameObject[4];
    private Quaternion[] m_FuneRotateBK = new Quaternion[4];

    protected override void BackUpGameObjectState()
    {
        GameObject roomController = GameObject.FindWithTag("RoomController").gameObject;

        m_FuneObj[0] = roomController.transform.Find( "Yoshitsu/yo_fune1" ).gameObject;
        m_FuneObj[1] = roomController.transform.Find( "Yoshitsu/yo_fune2" ).gameObject;
        // The third slot holds the object at set_item_fune, so the array index and the object name
        // do not follow the same pattern.
        m_FuneObj[2] = roomController.transform.Find( "Yoshitsu/set_item_fune" ).gameObject;
        m_FuneObj[3] = roomController.transform.Find( "Yoshitsu/yo_fune4" ).gameObject;

        for(int i = 0; i < m_FuneRotateBK.Length; i++)
        {
            m_FuneRotateBK[i] = m_FuneObj[i].transform.localRotation;
        }
    }

    protected override void SetObjectState()
    {
        // Page 1 is m_PageNo 0. The first and fourth boats are reset to no rotation, and the
        // second and third are turned 180 degrees around Y. Later pages leave the boats unchanged.
        int page = m_PageNo + 1;
        switch( page )
        {
            case 1:
                m_FuneObj[0].transform.localRotation = Quaternion.identity;
                m_FuneObj[1].transform.localRotation = Quaternion.Euler( new Vector3( 0, 180, 0 ));
                m_FuneObj[2].transform.localRotation = Quaternion.Euler( new Vector3( 0, 180, 0 ));
                m_FuneObj[3].transform.localRotation = Quaternion.identity;
                break;
        }
    }

    protected override void RestoreGameObject()
    {
        for(int i = 0; i < m_FuneRotateBK.Length; i++)
        {
            m_FuneObj[i].transform.localRotation = m_FuneRotateBK[i];
        }
    }
}
