/*
 * Plays the preview's Animator while the pointer is over it and disables it on exit, pausing the
 * animation; speed stays 1 throughout.
 */
using UnityEngine;

public class PreviewImage : MonoBehaviour
{
    public GameObject previewImage;

    public void AnimateOnMouseOver()
    {
        previewImage.GetComponent<Animator>().enabled = true;
        previewImage.GetComponent<Animator>().speed = 1;
    }

    public void AnimateOnMouseExit()
    {
        previewImage.GetComponent<Animator>().enabled = false;
        previewImage.GetComponent<Animator>().speed = 1;
    }
}
