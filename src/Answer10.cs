/*
 * Poses four counter chairs for an answer page and puts them back afterward. BackUpGameObjectState
 * finds the chairs under RoomController and saves their local rotations. SetObjectState turns them
 * for the second page, and RestoreGameObject writes the saved rotations back. Because of this,
 * restoring only works after the backup has filled both arrays.
 */
using UnityEngine;
using DG.Tweening;

public class Answer10 : AnswerBase 
{   
    private GameObject[] m_CounterIsuObj = new GameObject[4];
    private Quaternion[] m_CounterIsuRotateBK = new Quaternion[4];

    protected override void BackUpGameObjectState()
    {
        GameObject roomController = GameObject.FindWithTag("RoomController").gameObject;

        m_CounterIsuObj[0] = roomController.transform.Find( "Yoshitsu/yo_counter_isu/yo_counter_isu1" ).gameObject;
        m_CounterIsuObj[1] = roomController.transform.Find( "Yoshitsu/yo_counter_isu/yo_counter_isu2" ).gameObject;
        m_CounterIsuObj[2] = roomController.transform.Find( "Yoshitsu/yo_counter_isu/yo_counter_isu3" ).gameObject;
        m_CounterIsuObj[3] = roomController.transform.Find( "Yoshitsu/yo_counter_isu/yo_counter_isu4" ).gameObject;

        // Both arrays have length 4, so index i matches the same chair in each.
        for(int i = 0; i < m_CounterIsuRotateBK.Length; i++)
        {
            m_CounterIsuRotateBK[i] = m_CounterIsuObj[i].transform.localRotation;
        }
    }

    protected override void SetObjectState()
    {
        // m_PageNo counts from zero. Page 1 leaves the chairs as they were found; page 2 (m_PageNo
        // 1) sets the Y angles to 270, 0, 180 and 270. Other pages change nothing.
        int page = m_PageNo + 1;
        switch( page )
        {
            case 1:
                break;
            case 2:
                m_CounterIsuObj[0].transform.localRotation = Quaternion.Euler( new Vector3( 0, 270, 0 ));
                m_CounterIsuObj[1].transform.localRotation = Quaternion.Euler( new Vector3( 0, 0, 0 ));
                m_CounterIsuObj[2].transform.localRotation = Quaternion.Euler( new Vector3( 0, 180, 0 ));
                m_CounterIsuObj[3].transform.localRotation = Quaternion.Euler( new Vector3( 0, 270, 0 ));
                break;
        }
    }

    protected override void RestoreGameObject()
    {
        for(int i = 0; i < m_CounterIsuRotateBK.Length; i++)
        {
            // This copies back the rotations saved by the backup, whatever SetObjectState set.
            m_CounterIsuObj[i].transform.localRotation = m_CounterIsuRotateBK[i];
        }
    }
}
