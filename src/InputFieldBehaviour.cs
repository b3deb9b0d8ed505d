/*
 * Manages every TMP_InputField found through Resources.FindObjectsOfTypeAll, which also returns
 * inactive ones. At Start each field without an EventTrigger gets a click listener that hands the
 * field to textElementChanger. CheckInputfield hides blank fields and CheckInputfieldBACK shows
 * the stored set again, so the second relies on the first having filled emptyInputFields.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InputFieldBehaviour : MonoBehaviour
{
    public TextElementChanger textElementChanger;
    public TMP_InputField[] emptyInputFields;
    public TMP_InputField[] InputFields;
    public GameObject[] NotVisibleInArbeitsModus;
    public string tempText;
    public GameObject lastActivated;

    // Use this for initialization
    void Start()
    {
        AddTriggerEvents();
    }

    public void AddTriggerEvents()
    {
        System.Array.Clear(InputFields, 0, InputFields.Length);
        InputFields = Resources.FindObjectsOfTypeAll<TMP_InputField>();

        foreach (TMP_InputField child in InputFields)
        {
            // Fields that already carry an EventTrigger are skipped, so calling this again adds no
            // second listener.
            if (child.gameObject.GetComponent<EventTrigger>() == null)
            {
                child.gameObject.AddComponent<EventTrigger>();

                EventTrigger eventTrigger = child.GetComponent<EventTrigger>();
                EventTrigger.Entry entrySelect = new EventTrigger.Entry();
                entrySelect.eventID = EventTriggerType.PointerClick;
                // Each iteration captures its own child, so every listener passes the field that
                // was clicked.
                entrySelect.callback.AddListener((eventData) => { textElementChanger.SetActiveInputField(child.gameObject); });
                eventTrigger.triggers.Add(entrySelect);
            }
        }
    }


    public void CheckInputfield()
    {
        // The array keeps every field found, not only the blank ones, so CheckInputfieldBACK later
        // reactivates all of them.
        emptyInputFields = Resources.FindObjectsOfTypeAll<TMP_InputField>();
        foreach (TMP_InputField child in emptyInputFields)
        {
            if (child.text == "")
            {
                child.transform.gameObject.SetActive(false);
            }
        }
    }
    
    public void ChangeColorOfInputfield()
    {
        // Recolours only when the three UI_Suff flags are off, LayoutAendernAn is on and the
        // selected object is tagged TextObjekte; that button's normal colour is copied to its
        // child named Text.
        if (!GetComponent<UI_Suff>().SchriftBoolIstAktiv && !GetComponent<UI_Suff>().Hintergrundfarbe && !GetComponent<UI_Suff>().FarbelementeBoolIstAktiv && GetComponent<UI_Suff>().LayoutAendernAn == true && EventSystem.current.currentSelectedGameObject.gameObject.tag == "TextObjekte")
        {
            GameObject ImageColorButton = EventSystem.current.currentSelectedGameObject.gameObject;
            EventSystem.current.currentSelectedGameObject.transform.Find("Text").GetComponent<TextMeshProUGUI>().color = ImageColorButton.GetComponent<Button>().colors.normalColor;
        }
    }

    public void CheckInputfieldBACK()
    {
        foreach (TMP_InputField child in emptyInputFields)
        {
            child.transform.gameObject.SetActive(true);
        }
    }

    public void ChangeFontColor() {
      }

    public void ClearInputfieldPlaceholder() {}

    public void RevertInputfieldPlaceholder() { }

    public void Update()
    {

        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            Debug.Log(GetComponent<EventSystem>().currentSelectedGameObject);
        }

    }

}
