/*
 * Gathers scene references in one component, reached through its Singleton base, so other scripts
 * need not search for them.
 */
using UnityEngine;

public class ReferenceManager : Singleton<ReferenceManager>
{
    public InputFieldBehaviour inputFieldBehaviour;
    public GameObject background;
    public GameObject menuImageOptions;
    public UnityEngine.UI.Slider sliderScaleImage;
    public Transform accent;
    public Transform frontPage;
    public Transform backPage;
}
