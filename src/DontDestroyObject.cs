using UnityEngine;

/// <summary>
/// DontDestroyObject
/// </summary>
public class DontDestroyObject : MonoBehaviour
{
    void Awake()
    {
        //別のシーン遷移で破棄しない
        DontDestroyOnLoad(this.gameObject);
    }
}
