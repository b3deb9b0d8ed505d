/*
 * Loads an image from the local path typed into Location through a WWW request in a coroutine,
 * shows it in this object's RawImage and sizes this rect and ContentSize to its pixel size;
 * ScaleSlider later sets the width from SliderScale. Both AspectRatioFitters are disabled before
 * loading, and only this object's is enabled again, on success.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upload_Image : MonoBehaviour

{

    public Texture texNotFound;
    public InputField Location;
    public GameObject ContentSize;
    public GameObject UploadUI_Parent;
    public Slider SliderScale;
    public Texture avatarImage;

    string filelocationinput = "";



    public void LoadTextureFromFile()
    {
        filelocationinput = Location.text;

        GetComponent<AspectRatioFitter>().enabled = false;
        ContentSize.GetComponent<AspectRatioFitter>().enabled = false;
        StartCoroutine(LoadTexture());

    }

    private System.Collections.IEnumerator LoadTexture()
    {
        using (WWW www = new WWW("file://" + filelocationinput))
        {
            yield return www;

            // The previous image is released; texNotFound is kept for the next error.
            if (avatarImage != texNotFound)
            {
                Destroy(avatarImage);
            }
            avatarImage = null;

            // Each read of www.texture decodes a new texture, so it is read once.
            Texture2D texture = www.error == null ? www.texture : null;
            if (texture != null)
            {
                avatarImage = texture;

                int width = texture.width;
                int height = texture.height;


                GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                ContentSize.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);


                GetComponent<AspectRatioFitter>().enabled = true;
            }
            else
            {
                avatarImage = texNotFound;
                Debug.Log("Texture not found");

            }



        }
        // Runs after the using block in both cases, so a failed load shows texNotFound.
        GetComponent<RawImage>().texture = avatarImage;
    }

    public void ScaleSlider()
    {
        // Skipped until an image or texNotFound is shown.
        if (avatarImage == null)
        {
            return;
        }
        float y = avatarImage.height;

        // Width comes from the slider while height stays the image's pixel height: an 800x600
        // image with the slider at 400 gets a 400x600 rect.
        GetComponent<RectTransform>().sizeDelta = new Vector2(SliderScale.value, y);


    }

}
