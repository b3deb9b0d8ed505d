/*
 * Persists and restores a layout (document colors, text fields and images) as Layout.json under
 * Application.dataPath using JsonUtility. Save first copies the live UI state into the shared
 * layoutData and then serializes it. Load does the reverse: it reads the file, copies values into
 * the existing layoutData entries, and pushes them back to the UI. It also replaces the tagged
 * image objects through ImageManager and reapplies the background and accent colors.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;
using TMPro;
using UnityEngine.UI;

public class FileManager : Singleton<FileManager>
{
    public LayoutData layoutData;
    public string filePath;

    public void Save()
    {
        SaveTextData();
        SaveImageData();
        SaveIntoJson();
    }
    private void SaveImageData()
    {
        ImageManager.Instance.UpdateImageData();
        // The array is rebuilt to match the current count, so removed images do not linger in the
        // saved data.
        layoutData.imageData = new ImageData[ImageManager.Instance.usedImages.Count];
        ImageManager.Instance.usedImages.CopyTo(layoutData.imageData);
    }
    private void SaveTextData()
    {
        foreach (TextData data in layoutData.textData)
        {
            // Entries without a UI reference keep whatever values they already hold.
            if (data.reference != null)
            {
                 TMP_InputField tMP_InputField = data.reference.GetComponent<TMP_InputField>();
                 TextMeshProUGUI temp = tMP_InputField.placeholder.transform.GetComponent<TextMeshProUGUI>();
                // An enabled placeholder means nothing was typed, so the placeholder's text is
                // stored instead of the empty field.
                if(temp.enabled)
                {
                    data.text = temp.text;
                } else
                {
                    data.text = tMP_InputField.textComponent.text;
                }
                
                data.color = tMP_InputField.textComponent.color;
                data.fontSize = tMP_InputField.textComponent.fontSize;
            }
        }
    }

    public void Load()
    {
        filePath = Application.dataPath + "/Layout.json";
       TextAsset myJson = Resources.Load<TextAsset>(filePath);
        string dataAsJson = File.ReadAllText(filePath); 
        // An empty file leaves the current layout untouched.
        if (dataAsJson == "")
        {
            Debug.Log("File Not Found Or Empty");
            return;
        }
        LayoutData loadData = JsonUtility.FromJson<LayoutData>(dataAsJson);
        layoutData.documentData.docColor = loadData.documentData.docColor;
        layoutData.documentData.accentColor = loadData.documentData.accentColor;
        foreach (TextData data in loadData.textData)
        {
            Debug.Log("Found " + data.text + " " + (int)data.type);
            // The enum value of type is used as an index into the existing textData array. For
            // example, type 3 with only 3 entries (indices 0 to 2) is skipped and logged.
            if (layoutData.textData.Length <= (int)data.type)
            {
                Debug.Log("This TextData item hasnt an entry! Aborting");
            } else
            { 
                layoutData.textData[(int)data.type].text = data.text;
                layoutData.textData[(int)data.type].color = data.color;
                layoutData.textData[(int)data.type].fontSize = data.fontSize;
                layoutData.textData[(int)data.type].ApplyDataToUI();
            }
            

        }
       layoutData.imageData = new ImageData[loadData.imageData.Length];

        // Every object tagged "Bild" is destroyed before reloading, so images are not duplicated.
        GameObject[] existing = GameObject.FindGameObjectsWithTag("Bild");
        foreach (GameObject item in existing)
        {
            Destroy(item);
        }

        // The counter keeps layoutData.imageData in the same order as the file.
        int i = 0;
        foreach (ImageData data in loadData.imageData)
        {
                Debug.Log("Found " + data.path);
                ImageManager.Instance.LoadImage(data);
                layoutData.imageData[i] = data;                     
                i++;
        }

        ChangeColorBackground();
        ChangeColorAccent();
    }

    public void ChangeColorBackground()
    {
        GameObject background = ReferenceManager.Instance.background;
        // Only the first three children are recolored; the background needs at least three
        // children with an Image.
        background.transform.GetChild(0).GetComponent<Image>().color = layoutData.documentData.docColor;
        background.transform.GetChild(1).GetComponent<Image>().color = layoutData.documentData.docColor;
        background.transform.GetChild(2).GetComponent<Image>().color = layoutData.documentData.docColor;

    }
    public void ChangeColorAccent()
    {
        foreach (Transform item in ReferenceManager.Instance.accent)
        {
            item.GetComponent<Image>().color = layoutData.documentData.accentColor;
        }
    }

    public void SaveIntoJson()
    {
        filePath = Application.dataPath + "/Layout.json";
        string jsonStringSave = JsonUtility.ToJson(layoutData);
        Debug.Log(filePath);
        File.WriteAllText(filePath, jsonStringSave);
    }
}
