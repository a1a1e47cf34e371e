/*
 * Holds private rotation commands for its own object, reachable by name through SendMessage: a
 * quick y-axis wobble, half-second turns between 0 and 180 degrees, and instant setters for those
 * two orientations.
 */
using DG.Tweening;
using UnityEngine;

public class SlidePic : MonoBehaviour
{
    private void GachaSlidePic()
    {
        Sequence sequence = DOTween.Sequence();
        // Two appended tweens of 0.15 seconds each turn the object to 40 degrees and back, 0.3
        // seconds in all.
        sequence.Append(gameObject.transform.DORotate(new Vector3(0.0f, 40.0f, 0.0f), 0.15f));
        sequence.Append(gameObject.transform.DORotate(new Vector3(0.0f, 0.0f, 0.0f), 0.15f));
    }

    private void FuneToPackn()
    {
        gameObject.transform.DORotate(new Vector3(0.0f, 180.0f, 0.0f), 0.5f);
    }

    private void PacknToFune()
    {
        gameObject.transform.DORotate(new Vector3(0.0f, 0.0f, 0.0f), 0.5f);
    }

    private void SetFune()
    {
        gameObject.transform.localRotation = Quaternion.identity;
    }

    private void SetPackn()
    {
        gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, 0.0f));
    }
}
