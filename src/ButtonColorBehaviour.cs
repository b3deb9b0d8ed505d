using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A toggle button: each click flips OnOffBtn and colours the button, on red, off white.
/// </summary>
public class ButtonColorBehaviour : MonoBehaviour
{
    public bool OnOffBtn;

    /// <summary>
    /// Added after the button's own handler, so a click runs the handler first and then flips.
    /// </summary>
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(TaskOnClick);
    }

    public void TaskOnClick()
    {
        OnOffBtn = !OnOffBtn;
        if (OnOffBtn)
        {
            GetComponent<Image>().color = new Color32(255, 100, 100, 255);
        }
        else
        {
            GetComponent<Image>().color = Color.white;
        }
    }
}
