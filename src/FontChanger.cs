/*
 * Applies the font picked in a dropdown to the placeholder and typed text of every input field
 * listed by the shared reference manager. ChangeFontType reads the dropdown's selected index, maps
 * it to one of four font assets set in the Inspector, and writes that font into both text
 * components of each field.
 */
using UnityEngine;
using TMPro;

public class FontChanger : MonoBehaviour
{
    /// <summary>
    /// Its value is the zero-based option index: 0 to 3 map in order to the four fonts below, and
    /// any other index leaves every field unchanged.
    /// </summary>
    public TMP_Dropdown FontDropdown;
    public TMP_FontAsset Anton;
    public TMP_FontAsset Calibri;
    public TMP_FontAsset Liberty;
    public TMP_FontAsset LiberationSans;


    public void ChangeFontType()
    {
        if (FontDropdown.value == 0)
        {
            // Each field needs children at Text Area/Placeholder and Text Area/Text, each with a
            // TextMeshProUGUI. Both get the font, so the hint text and the entered text switch
            // together.
            foreach (TMP_InputField item in ReferenceManager.Instance.inputFieldBehaviour.InputFields)
            {
                item.transform.Find("Text Area/Placeholder").gameObject.GetComponent<TextMeshProUGUI>().font = Anton;
                item.transform.Find("Text Area/Text").gameObject.GetComponent<TextMeshProUGUI>().font = Anton;
            }
        }
        if (FontDropdown.value == 1)
        {
            foreach (TMP_InputField item in ReferenceManager.Instance.inputFieldBehaviour.InputFields)
            {
                item.transform.Find("Text Area/Placeholder").gameObject.GetComponent<TextMeshProUGUI>().font = Calibri;
                item.transform.Find("Text Area/Text").gameObject.GetComponent<TextMeshProUGUI>().font = Calibri;
            }
        }
        if (FontDropdown.value == 2)
        {
            foreach (TMP_InputField item in ReferenceManager.Instance.inputFieldBehaviour.InputFields)
            {
                item.transform.Find("Text Area/Placeholder").gameObject.GetComponent<TextMeshProUGUI>().font = Liberty;
                item.transform.Find("Text Area/Text").gameObject.GetComponent<TextMeshProUGUI>().font = Liberty;
            }
        }
        if (FontDropdown.value == 3)
        {
            foreach (TMP_InputField item in ReferenceManager.Instance.inputFieldBehaviour.InputFields)
            {
                item.transform.Find("Text Area/Placeholder").gameObject.GetComponent<TextMeshProUGUI>().font = LiberationSans;
                item.transform.Find("Text Area/Text").gameObject.GetComponent<TextMeshProUGUI>().font = LiberationSans;
            }
        }
    }
}
