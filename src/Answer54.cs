/*
 * Arranges five pots into five fixed slots for the answer and arranges them again on restore. Both
 * steps place them by index tables from ApplicationController, not by saved positions.
 */
using UnityEngine;
using DG.Tweening;

public class Answer54 : AnswerBase 
{   
    private GameObject[] m_PotObj = new GameObject[5];
    /// <summary>
    /// The slots differ only in Z, about 0.304 apart.
    /// </summary>
    private readonly Vector3[] m_PotPos =
    {
        new Vector3( -11.9275f, 1.2f, -0.61571f ),
        new Vector3( -11.9275f, 1.2f, -0.31203f ),
        new Vector3( -11.9275f, 1.2f,  -0.00836f ),
        new Vector3( -11.9275f, 1.2f,  0.29531f ),
        new Vector3( -11.9275f, 1.2f,  0.59899f ),
    };

    protected override void BackUpGameObjectState()
    {
        GameObject roomController = GameObject.FindWithTag("RoomController").gameObject;

        m_PotObj[0] = roomController.transform.Find( "Yoshitsu/yo_pot_shiro" ).gameObject;
        m_PotObj[1] = roomController.transform.Find( "Yoshitsu/yo_pot_cha" ).gameObject;
        m_PotObj[2] = roomController.transform.Find( "Yoshitsu/yo_pot_kiro" ).gameObject;
        m_PotObj[3] = roomController.transform.Find( "Yoshitsu/yo_pot_ao" ).gameObject;
        m_PotObj[4] = roomController.transform.Find( "Yoshitsu/yo_pot_aka" ).gameObject;

        for(int i = 0; i < m_PotObj.Length; i++)
        {
            // Slot i gets the pot at index potAngo[i]. For example, if potAngo[0] is 3, the ao pot
            // moves to the first slot. The table needs five entries, each from 0 to 4.
            m_PotObj[ApplicationController.potAngo[i]].transform.localPosition = m_PotPos[i];
        }
    }

    protected override void RestoreGameObject()
    {
        for(int i = 0; i < m_PotObj.Length; i++)
        {
            // Restoring places the pots by the shikakeNarabikae5Pass order, so the result depends
            // on that table and not on where the pots stood before.
            m_PotObj[ApplicationController.shikakeNarabikae5Pass[i]].transform.localPosition = m_PotPos[i];
        }
    }
}
