using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the images placed on the flyer, so FileManager can save and load them.
/// </summary>
public class ImageManager : Singleton<ImageManager>
{
    public static GameObject currentImage;
    public List<ImageData> usedImages = new List<ImageData>();

    /// <summary>
    /// Images whose object is gone are dropped; the others take position, scale and layer from
    /// their object.
    /// </summary>
    public void UpdateImageData()
    {
        usedImages.RemoveAll(data => data.reference == null);
        foreach (ImageData data in usedImages)
        {
            data.position = data.reference.position;
            data.scale = data.reference.localScale.x;
            data.layer = data.reference.GetComponent<ImageDragger>().layer;
        }
    }

    /// <summary>
    /// Tagged "Bild", so FileManager.Load removes it before it loads again.
    /// </summary>
    public void LoadImage(ImageData data)
    {
        GameObject bild = new GameObject(data.fileName, typeof(RectTransform), typeof(Image), typeof(ImageDragger));
        bild.tag = "Bild";
        Texture2D myTexT = new Texture2D(2, 2);
        myTexT.LoadImage(File.ReadAllBytes(data.path));
        bild.GetComponent<Image>().sprite = Sprite.Create(myTexT, new Rect(0, 0, myTexT.width, myTexT.height), new Vector2(0.5f, 0.5f), 100);
        bild.GetComponent<ImageDragger>().layer = data.layer;
        if (data.pageType == ImageData.PageType.BackPage)
        {
            bild.transform.SetParent(ReferenceManager.Instance.backPage);
        }
        else
        {
            bild.transform.SetParent(ReferenceManager.Instance.frontPage);
        }
        bild.transform.position = data.position;
        bild.transform.localScale = new Vector3(data.scale, data.scale, 1);
        data.reference = bild.transform;
        data.image = bild.GetComponent<Image>();
        usedImages.Add(data);
        GetComponent<ManageSet_Activation>().Bilder.Add(bild);
    }
}
