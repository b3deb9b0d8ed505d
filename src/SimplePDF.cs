/*
 * Coroutine that writes a one-page PDF to the SavePath of the SaveFlyer on this object, sized from
 * its resolution, holding temporaryJPG at the origin once the image load finishes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SimplePDF : MonoBehaviour
{
    internal string attacName = "SimplePDF.pdf";

    public IEnumerator CreatePDF()
    {
        sharpPDF.pdfDocument myDoc = new sharpPDF.pdfDocument("Flyer", "Flyer Studio", false);
        sharpPDF.pdfPage firstPage = myDoc.addPage(GetComponent<SaveFlyer>().resHeight, GetComponent<SaveFlyer>().resWidth);//Set the page size
        yield return StartCoroutine(firstPage.newAddImage(Application.streamingAssetsPath + "/temporaryJPG.jpg", 0, 0));
        myDoc.createPDF(GetComponent<SaveFlyer>().SavePath);
    }

}
