/*
 * Shifts the target 2 right and 2 down while pressed, so it looks pushed in.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShikakeButton : MonoBehaviour
{
    public GameObject m_Obj;

    public void OnPointerDown()
    {
        m_Obj.transform.localPosition = new Vector3(2,-2,0);
    }

    public void OnPointerUp()
    {
        // Returns to the origin, not to any earlier position.
        m_Obj.transform.localPosition = new Vector3(0,0, 0);
    }
}
