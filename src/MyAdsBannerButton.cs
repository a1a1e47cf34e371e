/*
 * Opens store pages picked by inspector flags when the banner is tapped. Each flag names one
 * target page, and Application.OpenURL hands that address to the system.
 */
using UnityEngine;

public class MyAdsBannerButton : MonoBehaviour
{
    public bool m_onCoffee;
    public bool m_onKomorebi;
    public bool m_onSparkler;
    public bool m_onHalloween;
    public bool m_onRobot;
    public bool m_onSnow;
    public bool m_onBakers;
    public bool m_onHotaru;
    public bool m_onTower;
    public bool m_onDango;

    /// <summary>
    /// Each flag is tested on its own, with no else. Every flag set to true opens its page, in
    /// order from top to bottom, and with no flag set a tap does nothing.
    /// </summary>
    public void OnMyAdsBannerButton()
    {
        if (m_onCoffee)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame.room2");

        }
        if (m_onKomorebi)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame.room3");
        }
        if (m_onSparkler)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame.room4");
        }
        if (m_onHalloween)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame.trickortreat");
        }
        if (m_onRobot)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame.laboratory");
        }
        if (m_onSnow)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame.snowglobe");
        }
        if (m_onBakers)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame.bakery");
        }
        if (m_onHotaru)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame.hotaru.go");
        }
        if (m_onTower)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame.tower.go");
        }
        if (m_onDango)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapegame.kanmi.go");
        }
    }
}
