using System.IO;
using UnityEngine;

/// <summary>
/// Exports the flyer as a PDF of resWidth x resHeight to SavePath.
/// </summary>
public class SaveFlyer : MonoBehaviour
{
    public int resWidth;
    public int resHeight;
    public string SavePath;

    /// <summary>
    /// Reads the flyer's render camera into a picture, writes it as the JPEG that SimplePDF reads,
    /// then starts the PDF.
    /// </summary>
    public void ExportPDF()
    {
        RenderTexture FlyerRenderTexture = GetComponent<UI_Suff>().RenderTexCamera.GetComponent<Camera>().targetTexture;
        Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
        RenderTexture.active = FlyerRenderTexture;
        screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
        screenShot.Apply();
        File.WriteAllBytes(Application.streamingAssetsPath + "/temporaryJPG.jpg", screenShot.EncodeToJPG());
        StartCoroutine(GetComponent<SimplePDF>().CreatePDF());
    }
}
