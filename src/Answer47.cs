/*
 * Switches three frog-hand objects into their unlocked look while the answer is shown, then
 * restores their active flags. It has no page-specific step, so the change made during backup
 * stays for the whole answer.
 */
using UnityEngine;
using DG.Tweening;

public class Answer47 : AnswerBase 
{   
    private GameObject m_KaeruTeLockObj;
    private GameObject m_KaeruTeUnLockObj;
    private GameObject m_KaeruTeObj;

    private bool m_KaeruTeLockActiveBK;
    private bool m_KaeruTeUnLockActiveBK;
    private bool m_KaeruTeActiveBK;

    protected override void BackUpGameObjectState()
    {
        GameObject roomController = GameObject.FindWithTag("RoomController").gameObject;

        m_KaeruTeLockObj = roomController.transform.Find( "Washitsu/Bake/wa_kaeru_te_lock" ).gameObject;
        m_KaeruTeUnLockObj = roomController.transform.Find( "Washitsu/Bake/wa_kaeru_te_unlock" ).gameObject;
        m_KaeruTeObj = roomController.transform.Find( "Washitsu/wa_kaeru_te" ).gameObject;

        // activeSelf saves each object's own flag, not the result of its parents, so restoring
        // gives back exactly the flag that was set on the object.
        m_KaeruTeLockActiveBK = m_KaeruTeLockObj.activeSelf;
        m_KaeruTeUnLockActiveBK = m_KaeruTeUnLockObj.activeSelf;
        m_KaeruTeActiveBK = m_KaeruTeObj.activeSelf;

        // The lock model is hidden, the unlock model is shown, and the plain hand model is hidden.
        m_KaeruTeLockObj.SetActive(false);
        m_KaeruTeUnLockObj.SetActive(true);
        m_KaeruTeObj.SetActive(false);
    }

    protected override void RestoreGameObject()
    {
        m_KaeruTeLockObj.SetActive(m_KaeruTeLockActiveBK);
        m_KaeruTeUnLockObj.SetActive(m_KaeruTeUnLockActiveBK);
        m_KaeruTeObj.SetActive(m_KaeruTeActiveBK);
    }
}
