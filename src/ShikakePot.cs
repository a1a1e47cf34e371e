/*
 * Runs a five-object swap puzzle configured in the inspector with the object paths under the
 * RoomController, the event saved on success, an optional hint event that must be recorded first,
 * and an optional screen to open afterwards. ApplicationController.shikakeNarabikae5Pass holds,
 * for each slot, the number of the object standing there, and OnOKButton compares it slot by slot
 * with potAngo. A first tap raises the object in a slot. Tapping that slot again lowers it, while
 * tapping another slot runs ChangeObjectPosition, MoveDownProc and ChangeShikakePass in turn to
 * swap the two objects and their numbers. m_OnButton stays set through that whole chain.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class ShikakePot : MonoBehaviour
{
    [SerializeField]
    private string m_NarabikaeObj1Pass;

    [SerializeField]
    private string m_NarabikaeObj2Pass;

    [SerializeField]
    private string m_NarabikaeObj3Pass;

    [SerializeField]
    private string m_NarabikaeObj4Pass;

    [SerializeField]
    private string m_NarabikaeObj5Pass;

    [SerializeField]
    private int m_EventNo;

    [SerializeField]
    private bool m_OnHint;

    [SerializeField]
    private int m_HintNo;

    [SerializeField]
    private bool m_OnMoveScreenAfterUnlock;

    [SerializeField]
    private int m_MoveScreenNo;

    private GameObject m_GrpButtonObj;
    private bool m_OnButton;
    /// <summary>
    /// Indexed by object number, not by slot; the pass array maps each slot to an index here.
    /// </summary>
    private GameObject[] m_NarabikaeObj = new GameObject[5];
    /// <summary>
    /// Object number of the raised object, or PICK_UP_NASHI (9, outside 0–4) when no object is
    /// raised.
    /// </summary>
    private int m_PickUpObjNo;
    private const int PICK_UP_NASHI = 9;
    private Vector3 pickUpObjToPos;
    private Vector3 tapObjToPos;

    /// <summary>
    /// Base height taken from the first object in Awake and applied to all five in OnDestroy.
    /// </summary>
    private float m_NarabikaeObjPosY;

    [SerializeField]
    private float m_PickUpMoveValue = 0.05f;

    private void Awake()
    {
        m_GrpButtonObj = this.gameObject.transform.Find("GrpButtonObj").gameObject;
        m_GrpButtonObj.SetActive(false);

        GameObject roomControllerObj = GameObject.FindWithTag("RoomController");
        m_NarabikaeObj[0] = roomControllerObj.transform.Find(m_NarabikaeObj1Pass).gameObject;
        m_NarabikaeObj[1] = roomControllerObj.transform.Find(m_NarabikaeObj2Pass).gameObject;
        m_NarabikaeObj[2] = roomControllerObj.transform.Find(m_NarabikaeObj3Pass).gameObject;
        m_NarabikaeObj[3] = roomControllerObj.transform.Find(m_NarabikaeObj4Pass).gameObject;
        m_NarabikaeObj[4] = roomControllerObj.transform.Find(m_NarabikaeObj5Pass).gameObject;
        m_NarabikaeObjPosY = m_NarabikaeObj[0].transform.localPosition.y;

        m_PickUpObjNo = PICK_UP_NASHI;
    }

    private void MoveEnd()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispLockImage", true);
        m_GrpButtonObj.SetActive(true);
    }

    private void OnDestroy()
    {
        // Any object left raised or mid-swap when this component is destroyed drops back to the
        // shared base height; its x and z are kept.
        for (int i = 0; i < m_NarabikaeObj.Length; i++)
        {
            Vector3 nowPos = m_NarabikaeObj[i].transform.localPosition;
            nowPos.y = m_NarabikaeObjPosY;
            m_NarabikaeObj[i].transform.localPosition = nowPos;
        }
    }

    public void OnOKButton()
    {
        // With m_OnHint set, OK only plays the lock sound until event m_HintNo is recorded.
        if (m_OnHint && !ApplicationController.eventInfo[m_HintNo])
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
            return;
        }

        // Each slot must hold the same object number as potAngo at that index.
        if (ApplicationController.shikakeNarabikae5Pass[0] == ApplicationController.potAngo[0]
            && ApplicationController.shikakeNarabikae5Pass[1] == ApplicationController.potAngo[1]
            && ApplicationController.shikakeNarabikae5Pass[2] == ApplicationController.potAngo[2]
            && ApplicationController.shikakeNarabikae5Pass[3] == ApplicationController.potAngo[3]
            && ApplicationController.shikakeNarabikae5Pass[4] == ApplicationController.potAngo[4])
        {
            GameObject.FindWithTag("UIController").SendMessage("UnlockLockImage");
            m_GrpButtonObj.SetActive(false);
            ApplicationController.SaveEventInfoProc(m_EventNo);

            // Without m_OnMoveScreenAfterUnlock the puzzle unlocks, but PanelWall's buttons and
            // screen stay as they are.
            if (m_OnMoveScreenAfterUnlock)
            {
                GameObject.FindWithTag("PanelWall").SendMessage("UnDispMoveButton");
                StartCoroutine(MoveScreen());
            }
        }
        else
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
        }
    }

    private IEnumerator MoveScreen()
    {
        yield return new WaitForSeconds(1.0f);
        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", m_MoveScreenNo);
    }

    public void OnButton1()
    {
        ButtonProc(0);
    }

    private void ButtonProc(int _buttonNo)
    {
        if (m_OnButton)
        {
            return;
        }
        m_OnButton = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        if (m_PickUpObjNo == PICK_UP_NASHI)
        {
            // Stores the object number found in the tapped slot, then raises that object by
            // m_PickUpMoveValue.
            m_PickUpObjNo = ApplicationController.shikakeNarabikae5Pass[_buttonNo];
            float nowPosY = m_NarabikaeObj[m_PickUpObjNo].transform.localPosition.y;
            nowPosY += m_PickUpMoveValue;
            m_NarabikaeObj[m_PickUpObjNo].transform.DOLocalMoveY(nowPosY, 0.2f).OnComplete(() =>
            {
                m_OnButton = false;
            });
        }
        else
        {
            int tapObjNo = ApplicationController.shikakeNarabikae5Pass[_buttonNo];

            // Tapping the slot of the raised object lowers it again and cancels the pick-up
            // without changing the pass.
            if (tapObjNo == m_PickUpObjNo)
            {
                float nowPosY = m_NarabikaeObj[tapObjNo].transform.localPosition.y;
                nowPosY -= m_PickUpMoveValue;
                m_NarabikaeObj[tapObjNo].transform.DOLocalMoveY(nowPosY, 0.2f).OnComplete(() =>
                {
                    m_PickUpObjNo = PICK_UP_NASHI;
                    m_OnButton = false;

                    Debug.Log("pass = " + ApplicationController.shikakeNarabikae5Pass[0] + " " + ApplicationController.shikakeNarabikae5Pass[1] + " " + ApplicationController.shikakeNarabikae5Pass[2] + " " + ApplicationController.shikakeNarabikae5Pass[3] + " " + ApplicationController.shikakeNarabikae5Pass[4] + " ");
        });
            }
            else
            {
                ChangeObjectPosition(_buttonNo);
            }
        }
        
    }

    private void ChangeObjectPosition(int _buttonNo)
    {
        int tapObjNo = ApplicationController.shikakeNarabikae5Pass[_buttonNo];
        Sequence sequence = DOTween.Sequence();
        float nowPosY = m_NarabikaeObj[tapObjNo].transform.localPosition.y;
        // The tapped object rises twice the pick-up height, so it stays above the raised one
        // during the exchange.
        nowPosY += (m_PickUpMoveValue * 2.0f);
        sequence.Append(m_NarabikaeObj[tapObjNo].transform.DOLocalMoveY(nowPosY, 0.2f).OnComplete(() =>
        {
            // Targets are computed in the completion, after the rise, so each object takes the
            // other's x and z while keeping its own raised height.
            pickUpObjToPos = m_NarabikaeObj[tapObjNo].transform.localPosition;
            pickUpObjToPos.y = m_NarabikaeObj[m_PickUpObjNo].transform.localPosition.y;
            tapObjToPos = m_NarabikaeObj[m_PickUpObjNo].transform.localPosition;
            tapObjToPos.y = m_NarabikaeObj[tapObjNo].transform.localPosition.y;
            sequence.Append(m_NarabikaeObj[tapObjNo].transform.DOLocalMove(tapObjToPos, 0.2f));
            sequence.Join(m_NarabikaeObj[m_PickUpObjNo].transform.DOLocalMove(pickUpObjToPos, 0.2f).OnComplete(() =>
            {
                MoveDownProc(_buttonNo);
            }));
        }));
    }

    private void MoveDownProc(int _buttonNo)
    {
        int tapObjNo = ApplicationController.shikakeNarabikae5Pass[_buttonNo];

        float tapObjPosY = m_NarabikaeObj[tapObjNo].transform.localPosition.y;
        // Drops the tapped object by two steps and the picked one by one step, which returns both
        // to their starting heights.
        tapObjPosY -= (m_PickUpMoveValue * 2.0f);
        float pickUpObjPosY = m_NarabikaeObj[m_PickUpObjNo].transform.localPosition.y;
        pickUpObjPosY -= m_PickUpMoveValue;
        Sequence sequence = DOTween.Sequence();
        sequence.Append(m_NarabikaeObj[tapObjNo].transform.DOLocalMoveY(tapObjPosY, 0.2f));
        sequence.Join(m_NarabikaeObj[m_PickUpObjNo].transform.DOLocalMoveY(pickUpObjPosY, 0.2f).OnComplete(() =>
        {
            ChangeShikakePass(_buttonNo);
        }));
    }

    private void ChangeShikakePass(int _buttonNo)
    {
        int pickUpObjIndex = 0;
        // Finds the slot holding the raised object; the index stays 0 if no slot holds it.
        for (int i = 0; i < ApplicationController.shikakeNarabikae5Pass.Length; i++)
        {
            if (ApplicationController.shikakeNarabikae5Pass[i] == m_PickUpObjNo)
            {
                pickUpObjIndex = i;
                break;
            }
        }

        int tapPassNo = ApplicationController.shikakeNarabikae5Pass[_buttonNo];
        // Example: with the pass 0 1 2 3 4, raising slot 1 (object 1) and then tapping slot 3
        // (object 3) gives pickUpObjIndex 1, and the pass becomes 0 3 2 1 4.
        ApplicationController.shikakeNarabikae5Pass[_buttonNo] = ApplicationController.shikakeNarabikae5Pass[pickUpObjIndex];
        ApplicationController.shikakeNarabikae5Pass[pickUpObjIndex] = tapPassNo;

        // The pick-up and the tap lock are released only here, after the last tween of a swap.
        m_PickUpObjNo = PICK_UP_NASHI;
        m_OnButton = false;
        Debug.Log("pass = " + ApplicationController.shikakeNarabikae5Pass[0] + " " + ApplicationController.shikakeNarabikae5Pass[1] + " " + ApplicationController.shikakeNarabikae5Pass[2] + " " + ApplicationController.shikakeNarabikae5Pass[3] + " " + ApplicationController.shikakeNarabikae5Pass[4] + " ");
    }

    public void OnButton2()
    {
        ButtonProc(1);
    }

    public void OnButton3()
    {
        ButtonProc(2);
    }

    public void OnButton4()
    {
        ButtonProc(3);
    }

    public void OnButton5()
    {
        ButtonProc(4);
    }
}
