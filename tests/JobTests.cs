using System;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The tests share the stand-in's static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job the editor offers, each on a new scene driven by the host's commands, then the
/// branches and error paths the jobs rest on.
/// </summary>
public class JobTests : IDisposable
{
    StringWriter log = new StringWriter();

    public JobTests()
    {
        // Each test gets its own empty folder. streamingAssetsPath is derived from dataPath, so
        // the shipped images must be copied under the new folder before the program starts.
        Application.dataPath = Directory.CreateTempSubdirectory().FullName;
        string shipped = AppContext.BaseDirectory + "StreamingAssets";
        foreach (string file in Directory.GetFiles(shipped, "*.png", SearchOption.AllDirectories))
        {
            // Keeps the path below the shipped folder. For example, shipped + "/Logos/Logo.png"
            // lands at dataPath + "/StreamingAssets/Logos/Logo.png", the place where WriteLayout
            // and UploadImage look for it.
            string copy = Application.streamingAssetsPath + file.Substring(shipped.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        // This comes before Program.Start so that anything written while starting up is captured
        // too.
        Console.SetOut(log);
        Program.Start();
        Run("wait 1");
    }

    public void Dispose()
    {
        // Deleted recursively, because tests leave files such as Layout.json and Flyer.pdf here.
        Directory.Delete(Application.dataPath, true);
    }

    static void Run(string command)
    {
        // A command counts as done only when Run answers exactly "did " plus the command. Any
        // other answer fails the test at once and shows that answer.
        Assert.Equal("did " + command, Program.Run(command));
    }

    static GameObject Get(string name)
    {
        // First throws when no object has the name. Unlike GameObject.Find, this also finds
        // inactive objects, which is what lets tests assert activeSelf is false. Clones carry the
        // "(Clone)" suffix that Instantiate adds.
        return Engine.scene.First(g => g.name == name);
    }

    static T Get<T>(string name)
    {
        return Get(name).GetComponent<T>();
    }

    static TextMeshProUGUI Text(string field)
    {
        // The typed text of an input field sits on its child Text Area/Text; its placeholder is
        // the sibling Text Area/Placeholder.
        return Get(field).transform.Find("Text Area/Text").GetComponent<TextMeshProUGUI>();
    }

    static string Message()
    {
        return Get("FehlerInfomeldung").transform.Find("Panel/Text_Infomeldung").GetComponent<Text>().text;
    }

    static bool On(string button)
    {
        return Get<ButtonColorBehaviour>(button).OnOffBtn;
    }

    /// <summary>
    /// A layout as an earlier run saved it, with one image on the front page.
    /// </summary>
    static void WriteLayout(string textData)
    {
        string logo = Application.streamingAssetsPath + "/Logos/Logo.png";
        // The text items are pasted in raw, so "" gives an empty textData array. The file sets
        // docColor to green and one image named Logo with pageType 1, layer 3, scale 2 and
        // position (100, 200, 0); Load and Save assert these values back.
        File.WriteAllText(Application.dataPath + "/Layout.json", "{\"documentData\":{\"docColor\":{\"r\":0,\"g\":1,\"b\":0,\"a\":1}},\"textData\":[" + textData + "],\"imageData\":[{\"pageType\":1,\"path\":\"" + logo + "\",\"fileName\":\"Logo\",\"layer\":3,\"scale\":2,\"position\":{\"x\":100,\"y\":200,\"z\":0}}]}");
    }

    [Fact]
    public void StartUp()
    {
        // A second start on top of the constructor's. The asserts before "wait 0.6" show the state
        // before that wait: headline hidden and blocker shown, then the reverse after it.
        Program.Start();
        Assert.True(Get("enabledObjects").activeSelf);
        Assert.False(Get("disabledObjects").activeSelf);
        // Color32 converts implicitly to Color, so this compares (1, 100/255, 100/255, 1).
        Assert.Equal(new Color32(255, 100, 100, 255), Get<Image>("toggleTexte").color);
        Assert.False(Get("HeadlinePage1").activeSelf);
        Assert.True(Get("Title").activeSelf);
        Assert.True(Get("PanelUI_Blocker").activeSelf);
        Run("wait 0.6");
        Assert.True(Get("HeadlinePage1").activeSelf);
        Assert.False(Get("PanelUI_Blocker").activeSelf);
        Assert.True(Get("HiddenGuiCanvas").activeSelf);
        Assert.True(Get("Upload_Image").activeSelf);
        Assert.False(Get("PfuschDropdownButtonverstecken").activeSelf);
        Assert.All(Resources.FindObjectsOfTypeAll<TMP_InputField>(), field => Assert.NotNull(field.GetComponent<EventTrigger>()));
    }

    [Fact]
    public void WorkMode()
    {
        Run("click toggleArbeitsmodus");
        Assert.False(Get("HeadlinePage1").activeSelf);
        Assert.True(Get("PanelUI_Blocker").activeSelf);
        Assert.StartsWith("Hier Sehen Sie nur", Get<TextMeshProUGUI>("InfoText").text);
        Assert.False(Get("HiddenGuiCanvas").activeSelf);
        Assert.False(Get("Upload_Image").activeSelf);
        Run("click toggleArbeitsmodus");
        Assert.True(Get("HeadlinePage1").activeSelf);
        Assert.False(Get("PanelUI_Blocker").activeSelf);
        Assert.True(Get("HiddenGuiCanvas").activeSelf);
        Assert.True(Get("Upload_Image").activeSelf);
    }

    [Fact]
    public void TextsOnOff()
    {
        Run("click toggleTexte");
        Assert.False(Get("Title").activeSelf);
        Run("click toggleTexte");
        Assert.True(Get("Title").activeSelf);
    }

    [Fact]
    public void BackgroundColourLayer()
    {
        Run("click toggleBackroundCOLOR");
        Assert.True(Get("BackroundColor").activeSelf);
        Run("click toggleBackroundCOLOR");
        Assert.False(Get("BackroundColor").activeSelf);
    }

    [Fact]
    public void BackgroundImage()
    {
        Run("click OeffneBackroundVorlagen");
        // The second opening at the end asserts the count is still 2, so opening the preview twice
        // does not add duplicate entries.
        Assert.Equal(2, Get("FuerAkzentePreview_Content").transform.Cast<Transform>().Count());
        Run("click Image_Preview_Prefab(Clone)");
        Assert.Same(Get<Image>("Image_Preview_Prefab(Clone)").sprite, Get<Image>("Image_Prefab").sprite);
        Assert.False(Get("CanvasFuerAkzente_Preview").activeSelf);
        Assert.True(Get("BackroundCanvas").activeSelf);
        Assert.True(On("LayerEinblendenBackroundImage_Button"));
        Run("click OeffneBackroundVorlagen");
        Assert.Equal(2, Get("FuerAkzentePreview_Content").transform.Cast<Transform>().Count());
    }

    [Fact]
    public void Preview3D()
    {
        Run("click ToggleLogosOnOff");
        Run("click toggleVorschauOPEN");
        // live is taken while the live camera texture is still in place; the asserts that follow
        // compare against it.
        Material material = Get<Renderer>("Flyer3Dobjekt").material;
        RenderTexture live = Get<Camera>("RenderTexCamera").targetTexture;
        // While the preview is open, the material shows a 600-wide Texture2D. Closing it, or
        // opening it while layout changing is on, leaves the camera's own render texture in place.
        Assert.IsType<Texture2D>(material.mainTexture);
        Assert.Equal(600, material.mainTexture.width);
        Assert.True(Get("VorschauCanvas").activeSelf);
        Assert.False(Get("HeadlinePage1").activeSelf);
        Assert.False(Get("LogoImage_Overlay").activeSelf);
        Run("click toggleVorschauCLOSE");
        Assert.Same(live, material.mainTexture);
        Assert.True(Get("HeadlinePage1").activeSelf);
        Assert.True(Get("LogoImage_Overlay").activeSelf);
        Run("click LayoutAendernButton");
        Run("click toggleVorschauOPEN");
        Assert.Same(live, material.mainTexture);
    }

    [Fact]
    public void FoldMarks()
    {
        Run("click toggleFaltmarkenOnOFF");
        Assert.True(Get("FaltmarkenSprite").activeSelf);
        Run("click toggleFaltmarkenOnOFF");
        Assert.False(Get("FaltmarkenSprite").activeSelf);
    }

    [Fact]
    public void UploadedImages()
    {
        // The layout written here holds the image Logo, which the image toggle then shows and
        // hides.
        WriteLayout("");
        Run("click Load");
        Run("click ButtonImageToggle");
        Assert.True(Get("Logo").activeSelf);
        Run("click ButtonImageToggle");
        Assert.False(Get("Logo").activeSelf);
    }

    [Fact]
    public void MessagesWithoutBackgroundImageOrUploadedImages()
    {
        Run("click LayerEinblendenBackroundImage_Button");
        // With no background image, the layer button shows a message with no Ja or Nein choice and
        // stays off, and its canvas stays hidden.
        Assert.StartsWith("Bisher wurden noch kein Hintergrundbild", Message());
        Assert.False(Get("Ja").activeSelf);
        Assert.False(Get("Nein").activeSelf);
        Assert.False(On("LayerEinblendenBackroundImage_Button"));
        Assert.False(Get("BackroundCanvas").activeSelf);
        Run("click SetActive");
        Run("click ButtonImageToggle");
        Assert.StartsWith("Bisher wurden noch keine Bilder", Message());
        Assert.False(On("ButtonImageToggle"));
    }

    [Fact]
    public void ColourModes()
    {
        Run("click Schriften_button");
        Run("click Hintergrundfarbe_button");
        UI_Suff ui = Get<UI_Suff>("Manager");
        Assert.False(ui.SchriftBoolIstAktiv);
        Assert.False(On("Schriften_button"));
        Assert.StartsWith("Wählen Sie eine Farbe aus.", Message());
        // A colour goes to the mode that was last turned on. Turning on the font mode turns the
        // background mode off, so blue reaches the Subtitle text while the worksheet background
        // keeps its red.
        Run("click FarbButtons/Rot");
        Assert.Equal(new Color(1, 0, 0, 1), Get<Image>("ArbeitsblattHintergrundFarbe").color);
        Run("click Schriften_button");
        Assert.False(ui.Hintergrundfarbe);
        Assert.False(On("Hintergrundfarbe_button"));
        Run("click FarbButtons/Blau");
        Assert.Equal(new Color(0, 0, 1, 1), Text("Subtitle").color);
        Assert.Equal(new Color(1, 0, 0, 1), Get<Image>("ArbeitsblattHintergrundFarbe").color);
        Run("click Schriften_button");
        Assert.False(Get("FarbButtons").activeSelf);
    }

    [Fact]
    public void ResetLayout()
    {
        Vector2 start = Get<RectTransform>("Title").anchoredPosition;
        Run("drag Title 50 20");
        // The drag offsets are added to anchoredPosition. An x of start.x + 50 after "drag Title
        // 50 20" shows they are not applied as absolute values.
        Assert.Equal(start.x + 50, Get<RectTransform>("Title").anchoredPosition.x);
        Run("click ResetLayout");
        Assert.Equal(start, Get<RectTransform>("Title").anchoredPosition);
    }

    [Fact]
    public void NewTextField()
    {
        Run("click TextElementHinzufuegen");
        GameObject field = Get("InstantiateInputFeld(Clone)");
        Assert.Equal("TextObjekte", field.tag);
        Assert.Equal("NEUES FELD", field.transform.Find("Text Area/Placeholder").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(new Vector3(960, 540, 0), field.transform.position);
        Assert.Same(Get("VorderSeite").transform, field.transform.parent);
        Run("click InstantiateInputFeld(Clone)");
        Assert.Same(field, Get<TextElementChanger>("TextElementChanger").GlobalFocusedObjectIS);
    }

    [Fact]
    public void Logos()
    {
        Run("click ToggleLogosOnOff");
        Assert.True(Get("LogoImage_Overlay").activeSelf);
        // The logo image is 16 pixels wide; UploadImage shows the same file is 16 x 8.
        Assert.Equal(16, Get<Image>("LogoImage_Overlay").sprite.texture.width);
        Run("click ToggleLogosOnOff");
        Assert.False(Get("LogoImage_Overlay").activeSelf);
    }

    [Fact]
    public void WorksheetBackground()
    {
        Run("click ToggleHintergrundfarbeOnOff");
        Assert.StartsWith("Die Hintergrundfarbe ist Momentan Weiß", Message());
        Assert.True(Get("ArbeitsblattHintergrundFarbe").activeSelf);
        Run("click ToggleHintergrundfarbeOnOff");
        Assert.False(Get("ArbeitsblattHintergrundFarbe").activeSelf);
    }

    [Fact]
    public void Messages()
    {
        Run("click Hilfe");
        Assert.Equal("Hilf dir Selbst!", Message());
        Assert.False(Get("Ja").activeSelf);
        Run("click SetActive");
        Run("click ResetTheKonfigurator");
        Assert.StartsWith("ACHTUNG", Message());
        Assert.True(Get("Ja").activeSelf);
        Assert.True(Get("Nein").activeSelf);
        Run("click Nein");
        Assert.False(Get("FehlerInfomeldung").activeSelf);
    }

    [Fact]
    public void PopUpToFront()
    {
        Run("click HauptCanvas/SetCanvasPopUpInterfaceToFornt");
        Assert.Equal("Canvas_PopUp_Interface", Get("Drag_Stuff").transform.parent.name);
        Assert.False(Get("InterfaceMenue").activeSelf);
        Run("click Image/SetCanvasPopUpInterfaceToFornt");
        Assert.Equal("Canvas_PopUp_Interface", Get("Image").transform.parent.name);
    }

    [Fact]
    public void ColourElements()
    {
        FileManager files = Get<FileManager>("Manager");
        Run("click SetColor0");
        Run("click Farbelemente/Rot");
        Assert.All(GameObject.FindGameObjectsWithTag("Schmuckelement"), g => Assert.Equal(new Color(1, 0, 0, 1), g.GetComponent<Image>().color));
        Assert.Equal(new Color(1, 0, 0, 1), files.layoutData.documentData.accentColor);
        Run("click SetColor1");
        Run("click Farbelemente/Gruen");
        Assert.Equal(new Color(0, 1, 0, 1), Text("HeadlinePage1").color);
        Run("click SetColor2");
        Run("click Farbelemente/Blau");
        Assert.All(Get("background").transform.Cast<Transform>(), t => Assert.Equal(new Color(0, 0, 1, 1), t.GetComponent<Image>().color));
        Assert.Equal(new Color(0, 0, 1, 1), files.layoutData.documentData.docColor);
    }

    [Fact]
    public void Font()
    {
        // Entries 3 and 4 of the dropdown are both expected to give LiberationSans, for the typed
        // text and for placeholders alike.
        Run("set FontDropdown 3");
        Assert.Equal("LiberationSans", Text("Title").font.name);
        Assert.Equal("LiberationSans", Get("HeadlinePage2").transform.Find("Text Area/Placeholder").GetComponent<TextMeshProUGUI>().font.name);
        Run("set FontDropdown 4");
        Assert.Equal("LiberationSans", Text("Title").font.name);
    }

    [Fact]
    public void TextEditing()
    {
        Run("click HeadlinePage1");
        Assert.True(Get("TextElementChanger").activeSelf);
        Assert.Equal(36, Get<Slider>("SliderFontsize").value);
        Run("click SetBold");
        Assert.Equal(FontStyles.Bold, Text("HeadlinePage1").fontStyle);
        Run("click TextFarben/Rot");
        Assert.Equal(new Color(1, 0, 0, 1), Text("HeadlinePage1").color);
        // 23.6 becomes font size 24, so the slider value is rounded before it is used.
        Run("set SliderFontsize 23.6");
        Assert.Equal(24, Get("HeadlinePage1").transform.Find("Text Area/Placeholder").GetComponent<TextMeshProUGUI>().fontSize);
        Run("click SetNormal");
        Assert.Equal(FontStyles.Normal, Text("HeadlinePage1").fontStyle);
        Run("click Delete");
        Assert.Null(GameObject.Find("HeadlinePage1"));
        Run("click UserInterfaceField");
        // With the focused field deleted, the interface field only logs this line.
        Assert.Contains("Skip Method. GlobalFocusObjectIs null", log.ToString());
    }

    [Fact]
    public void LayoutEditing()
    {
        Run("click LayoutAendernButton");
        Assert.True(Get<UI_Suff>("Manager").LayoutAendernAn);
        Run("click ChangeColorOfInputfield");
        Assert.Equal(new Color(0, 0, 1, 1), Get("ChangeColorOfInputfield").transform.Find("Text").GetComponent<TextMeshProUGUI>().color);
        Run("click toggleArbeitsmodus");
        Assert.False(Get<UI_Suff>("Manager").LayoutAendernAn);
        Assert.False(On("LayoutAendernButton"));
    }

    [Fact]
    public void TimedHide()
    {
        Run("click Launch");
        // The hide is expected between 0.9 and 1.1 seconds after Launch. Once reactivated, the
        // object stays active through two more seconds, so it hides only once.
        Run("wait 0.9");
        Assert.True(Get("Deactivator").activeSelf);
        Run("wait 0.2");
        Assert.False(Get("Deactivator").activeSelf);
        Get("Deactivator").SetActive(true);
        Run("wait 2");
        Assert.True(Get("Deactivator").activeSelf);
    }

    [Fact]
    public void ImageDrag()
    {
        Run("drag Image 10 -5");
        // Image starts at the origin, so "drag Image 10 -5" leaves it exactly at (10, -5, 0).
        Assert.Equal(new Vector3(10, -5, 0), Get("Image").transform.position);
        Run("click Image");
        Assert.Equal(0.5f, Get<Slider>("sliderScaleImage").value);
    }

    [Fact]
    public void PreviewAnimation()
    {
        Run("hover PreviewImage");
        Assert.True(Get<Animator>("previewImage").enabled);
        Run("leave PreviewImage");
        Assert.False(Get<Animator>("previewImage").enabled);
    }

    [Fact]
    public void Save()
    {
        WriteLayout("");
        Run("click Load");
        Run("drag Logo 5 5");
        Run("type HeadlinePage1 Hallo Welt");
        Run("click Save");
        LayoutData saved = JsonUtility.FromJson<LayoutData>(File.ReadAllText(Application.dataPath + "/Layout.json"));
        Assert.Equal("Hallo Welt", saved.textData[0].text);
        Assert.Equal("Überschrift", saved.textData[1].text);
        Assert.Equal(36, saved.textData[0].fontSize);
        Assert.Equal(new Color(0, 1, 0, 1), saved.documentData.docColor);
        Assert.Equal(new Vector3(105, 205, 0), saved.imageData.Single().position);
    }

    [Fact]
    public void Load()
    {
        // The changes are saved, then the program is started again before Load.
        Run("type Subtitle Untertitel");
        Run("click SetColor0");
        Run("click Farbelemente/Rot");
        Run("click Save");
        Program.Start();
        Run("click Load");
        Assert.Equal("Untertitel", Text("Subtitle").text);
        Assert.Equal(new Color(1, 0, 0, 1), Get("accent").transform.GetChild(0).GetComponent<Image>().color);
        WriteLayout("{\"type\":99,\"text\":\"x\"}");
        Run("click Load");
        // An item of unknown type 99 logs this abort line. The asserts after it expect the
        // document colour and the image to be applied from the file all the same.
        Assert.Contains("This TextData item hasnt an entry! Aborting", log.ToString());
        Assert.Equal(new Color(0, 1, 0, 1), Get("background").transform.GetChild(2).GetComponent<Image>().color);
        GameObject logo = Get("Logo");
        Assert.Equal("VorderSeite", logo.transform.parent.name);
        Assert.Equal(new Vector3(100, 200, 0), logo.transform.position);
        Assert.Equal(3, logo.GetComponent<ImageDragger>().layer);
        File.WriteAllText(Application.dataPath + "/Layout.json", "");
        Run("click Load");
        // An empty Layout.json gives this log line rather than an exception.
        Assert.Contains("File Not Found Or Empty", log.ToString());
    }

    [Fact]
    public void PdfExport()
    {
        Run("click ExportPDF");
        Texture2D picture = new Texture2D(2, 2);
        Assert.True(picture.LoadImage(File.ReadAllBytes(Application.streamingAssetsPath + "/temporaryJPG.jpg")));
        // The exported picture is 400 high. The PDF page below is expected to be 600 x 400 points
        // to match it.
        Assert.Equal(400, picture.height);
        PdfPage page = PdfReader.Open(Application.dataPath + "/Flyer.pdf", PdfDocumentOpenMode.Import).Pages[0];
        Assert.Equal(600, page.Width.Point);
        Assert.Equal(400, page.Height.Point);
    }

    [Fact]
    public void UploadImage()
    {
        Run("set SliderScale 30");
        Run("type Location " + Application.streamingAssetsPath + "/Logos/Logo.png");
        Run("click LoadTextureFromFile");
        Texture first = Get<RawImage>("Upload_Image").texture;
        Run("click LoadTextureFromFile");
        Assert.True(first == null);
        Assert.Equal(8, Get<RawImage>("Upload_Image").texture.height);
        // After loading, the size is the image's own 16 x 8 even though the slider was first set
        // to 30. Moving the slider afterwards sets only the width, giving 40 x 8.
        Assert.Equal(new Vector2(16, 8), Get<RectTransform>("Upload_Image").sizeDelta);
        Run("set SliderScale 40");
        Assert.Equal(new Vector2(40, 8), Get<RectTransform>("Upload_Image").sizeDelta);
        Run("type Location " + Application.streamingAssetsPath + "/Logos/Fehlt.png");
        Run("click LoadTextureFromFile");
        // A missing file still leaves a texture, one named texNotFound.
        Assert.Equal("texNotFound", Get<RawImage>("Upload_Image").texture.name);
    }

    [Fact]
    public void ColourPicker()
    {
        Run("set fcp #FF8000");
        // #FF8000 has green 0x80, which is 128, so green is 128/255.
        Assert.Equal(new Color(1, 128 / 255f, 0, 1), Get<FCP_ExampleScript>("FCP_ExampleScript").material.color);
    }

    [Fact]
    public void Backspace()
    {
        Run("click Title");
        Run("key Backspace");
        Assert.Contains("Title (UnityEngine.GameObject)", log.ToString());
    }
}
