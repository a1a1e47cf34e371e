/*
 * Spins its object about z. OnEnable resets it to m_StartKakudo, and Update turns it at m_Kakudo
 * times m_Speed degrees per second, which is 30 at the defaults.
 */
using UnityEngine;

public class TitleHaguruma : MonoBehaviour
{
    [SerializeField]
    private float m_StartKakudo;

    [SerializeField]
    private float m_Speed = 1.0f;

    [SerializeField]
    private float m_Kakudo = 30.0f;

    private void OnEnable()
    {
        // This runs on every enable, so the spin restarts from the same angle each time.
        this.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, m_StartKakudo));
    }

    private void Update()
    {
        this.gameObject.transform.Rotate(new Vector3(0.0f, 0.0f, m_Kakudo) * Time.deltaTime * m_Speed);
    }
}
