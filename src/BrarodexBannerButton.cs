/*
 * Hides the banner and downloads its image from a fixed address. It shows the banner once the
 * download ends or about three seconds pass. Taps open a store page only after the banner is
 * showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BrarodexBannerButton : MonoBehaviour
{
    private RawImage rawImage;
    void Start()
    {
        rawImage = GetComponent<RawImage>();
        rawImage.enabled = false;
        StartCoroutine(GetBannerImage());
    }

    private IEnumerator GetBannerImage()
    {
        string url = "https://games.example/escape/games_banner.png";

        WWW www = new WWW(url);
        float timer = 0f;

        // timer adds each frame's deltaTime, so the loop stops near 3 seconds of scaled time even
        // if the download is still running.
        while (timer < 3f)
        {
            timer += Time.deltaTime;
            if (www.isDone)
            {
                break;
            }
            yield return null;
        }
        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                RawImage image = GetComponent<RawImage>();
                image.texture = www.textureNonReadable;
                image.SetNativeSize();
            }
            // Shown even when the request failed; the RawImage then keeps whatever texture it
            // already had.
            rawImage.enabled = true;
        }
        else
        {
            rawImage.enabled = true;
        }
    }
    public void OnBrarodexBannerButton()
    {
        // Taps before GetBannerImage shows the banner are ignored.
        if(!rawImage.enabled)
        {
            return;
        }

        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
}
