/*
 * Edits the text style of one focused input field, changing its Text Area/Text and Text
 * Area/Placeholder children together. SetActiveInputField chooses the target and syncs the
 * font-size slider; the other methods act on that target and return early while none is set.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TextElementChanger : MonoBehaviour
{

    public GameObject GlobalFocusedObjectIS;
    public Slider SliderFontsize;

    Slider LinespaceSizeSlider;
    Slider TextfeldHoehe_Slider;
    Slider TextfeldBreite_Slider;



    public void SetActiveInputField(GameObject FocusedObjectIS)
    {
        this.gameObject.SetActive(true);

        // A click on an object tagged UserInterface keeps the previous target rather than
        // replacing it.
        if (FocusedObjectIS.tag != "UserInterface")
        { 
            GlobalFocusedObjectIS = FocusedObjectIS;
        }    

        if(GlobalFocusedObjectIS == null) { Debug.Log("Skip Method. GlobalFocusObjectIs null"); return; }
        TextMeshProUGUI textMeshProUGUi = GlobalFocusedObjectIS.transform.Find("Text Area/Text").GetComponent<TextMeshProUGUI>();
        if (textMeshProUGUi == null) { Debug.Log("Skip Method. GlobalFocusObjectIs hasnt TM Pro!"); return; }
        // Shows the target's current font size on the slider.
        SliderFontsize.value = textMeshProUGUi.fontSize;
    }

    public void SetBold()
    {
        if(GlobalFocusedObjectIS == null) { Debug.Log("Skip Method. GlobalFocusObjectIs null"); return; }
        GlobalFocusedObjectIS.transform.Find("Text Area/Text").gameObject.GetComponent<TextMeshProUGUI>().fontStyle = FontStyles.Bold;
        GlobalFocusedObjectIS.transform.Find("Text Area/Placeholder").gameObject.GetComponent<TextMeshProUGUI>().fontStyle = FontStyles.Bold;
    }

    public void SetNormal()
    {
        if(GlobalFocusedObjectIS == null) { Debug.Log("Skip Method. GlobalFocusObjectIs null"); return; }
        GlobalFocusedObjectIS.transform.Find("Text Area/Text").gameObject.GetComponent<TextMeshProUGUI>().fontStyle = FontStyles.Normal;
        GlobalFocusedObjectIS.transform.Find("Text Area/Placeholder").gameObject.GetComponent<TextMeshProUGUI>().fontStyle = FontStyles.Normal;
    }

    public void SetColor()
    {
        if(GlobalFocusedObjectIS == null) { Debug.Log("Skip Method. GlobalFocusObjectIs null"); return; }
        // The colour comes from whichever Button is selected in the EventSystem, so this must run
        // from that button's click.
        GameObject ImageColorButton = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.gameObject;
        GlobalFocusedObjectIS.transform.Find("Text Area/Text").gameObject.GetComponent<TextMeshProUGUI>().color = ImageColorButton.GetComponent<Button>().colors.normalColor;
        GlobalFocusedObjectIS.transform.Find("Text Area/Placeholder").gameObject.GetComponent<TextMeshProUGUI>().color = ImageColorButton.GetComponent<Button>().colors.normalColor; ;
    }
    public void ChangeSize()
    {
        if(GlobalFocusedObjectIS == null) { Debug.Log("Skip Method. GlobalFocusObjectIs null"); return; }
        // The slider value is rounded to a whole size, e.g. 23.6 becomes 24, and applied to both
        // text and placeholder.
        GlobalFocusedObjectIS.transform.Find("Text Area/Text").GetComponent<TextMeshProUGUI>().fontSize = Mathf.RoundToInt(SliderFontsize.value);
        GlobalFocusedObjectIS.transform.Find("Text Area/Placeholder").GetComponent<TextMeshProUGUI>().fontSize = Mathf.RoundToInt(SliderFontsize.value);
    }
    public void WhenSliderPointerisClicked()
    {
        
    }

    public void Delete()
    {
        // Destroy takes effect at the end of the frame; afterwards Unity's null check treats the
        // stale reference as null, so the guards above skip it.
        Destroy(GlobalFocusedObjectIS);
    }

}
