// The flyer editor's scene, built in code as the editor would have wired it (there is no scene
// file): an object for every field that a job's script reads, a button for every handler a user
// clicks. Objects are named after the field that holds them, other buttons after their handler.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class FlyerScene
{
    static (string, Color)[] Farben = { ("Rot", new Color(1, 0, 0, 1)), ("Gruen", new Color(0, 1, 0, 1)), ("Blau", new Color(0, 0, 1, 1)) };

    public static void Build()
    {
        // Build runs from Program.Start, before the first Engine.Frame, so every object and field
        // below is in place before any script's Start runs.
        Engine.Reset();
        // The managers share one object because the scripts reach each other with GetComponent on
        // their own object: ImageManager finds ManageSet_Activation this way, and SaveFlyer finds
        // UI_Suff and SimplePDF. The EventSystem's constructor sets EventSystem.current, which
        // Program.Run needs for its click command.
        GameObject manager = Add("Manager", null, typeof(EventSystem), typeof(UI_Suff), typeof(InputFieldBehaviour), typeof(ManageSet_Activation), typeof(FileManager), typeof(ImageManager), typeof(ReferenceManager), typeof(ColorElementChanger), typeof(FontChanger), typeof(SaveFlyer), typeof(SimplePDF));
        UI_Suff ui = manager.GetComponent<UI_Suff>();
        InputFieldBehaviour inputFields = manager.GetComponent<InputFieldBehaviour>();
        ManageSet_Activation sets = manager.GetComponent<ManageSet_Activation>();
        FileManager files = manager.GetComponent<FileManager>();
        ReferenceManager references = manager.GetComponent<ReferenceManager>();
        ColorElementChanger colorElements = manager.GetComponent<ColorElementChanger>();
        FontChanger fonts = manager.GetComponent<FontChanger>();
        SaveFlyer saveFlyer = manager.GetComponent<SaveFlyer>();
        // Most buttons and panels below hang under this canvas, so "show HauptCanvas" lists them
        // as one tree.
        GameObject canvas = ui.HauptCanvas = Add("HauptCanvas", null);

        // Canvases and layers that UI_Suff shows and hides.
        ui.HiddenGuiCanvas = Add("HiddenGuiCanvas", null);
        ui.PanelUI_Blocker = Add("PanelUI_Blocker", null);
        ui.InfoText = Add("InfoText", ui.PanelUI_Blocker, typeof(TextMeshProUGUI));
        ui.BackroundCanvas = Add("BackroundCanvas", null);
        ui.Image_Prefab = Add("Image_Prefab", ui.BackroundCanvas, typeof(Image));
        ui.BackroundColor = Add("BackroundColor", null, typeof(Image));
        ui.FaltmarkenSprite = Add("FaltmarkenSprite", null, typeof(Image));
        // Both fields hold the same object, so showing or hiding either one affects the other.
        ui.LogoOverlay = ui.LogoImage_Overlay = Add("LogoImage_Overlay", null, typeof(Image));
        ui.ArbeitsblattHintergrundFarbe = Add("ArbeitsblattHintergrundFarbe", null, typeof(Image));
        ui.CanvasFuerAkzente_Preview = Add("CanvasFuerAkzente_Preview", null);
        ui.FuerAkzentePreview_Content = Add("FuerAkzentePreview_Content", ui.CanvasFuerAkzente_Preview);
        ui.PfuschDropdownButtonverstecken = Add("PfuschDropdownButtonverstecken", canvas);
        ui.VorschauCanvas = Add("VorschauCanvas", null);
        AddButton("toggleVorschauCLOSE", ui.VorschauCanvas, ui.toggleVorschauCLOSE);
        ui.RenderTexCamera = Add("RenderTexCamera", null, typeof(Camera));
        // The camera renders into a 600 x 400 texture. SaveFlyer.ExportPDF reads a resWidth x
        // resHeight rectangle from it, and those are set to the same 600 and 400 further down, so
        // the two sizes have to change together.
        RenderTexture flyerTexture = ui.RenderTexCamera.GetComponent<Camera>().targetTexture = new RenderTexture(600, 400, 24);
        // Both objects are named Flyer3Dobjekt, so a command that finds an object by this name
        // reaches only one of them.
        ui.Flyer3Dobjekt = new[] { Add("Flyer3Dobjekt", null, typeof(Renderer)), Add("Flyer3Dobjekt", null, typeof(Renderer)) };
        foreach (GameObject g in ui.Flyer3Dobjekt)
        {
            // Each renderer gets its own material, but both materials use the one render texture,
            // so both objects show the same flyer picture.
            g.GetComponent<Renderer>().material = new Material { mainTexture = flyerTexture };
        }
        ui.FehlerInfomeldung = Add("FehlerInfomeldung", null);
        GameObject panel = Add("Panel", ui.FehlerInfomeldung);
        Add("Text_Infomeldung", panel, typeof(Text));
        // Nein and SetActive both only hide the message. Ja gets no listener here, so a click on
        // it does nothing unless another script adds one.
        UnityAction close = () => ui.FehlerInfomeldung.SetActive(false);
        ui.Ja = AddButton("Ja", panel, null).GetComponent<Button>();
        ui.Nein = AddButton("Nein", panel, close).GetComponent<Button>();
        AddButton("SetActive", panel, close);
        // Every colour button in the palette calls the same handler with no argument. Program.Run
        // sets EventSystem.current.currentSelectedGameObject to the clicked button before it
        // invokes onClick, so that is where a handler can tell the colours apart.
        ui.FarbButtons = AddPalette("FarbButtons", null, ui.Button01_ChangeFarbelemnteColor);

        // UI_Suff's buttons; the toggles carry ButtonColorBehaviour.
        ui.OnstartActiveButtons = new[] { AddButton("toggleArbeitsmodus", canvas, ui.toggleArbeitsmodus, true).GetComponent<Button>(), AddButton("toggleTexte", canvas, ui.toggleTexte, true).GetComponent<Button>() };
        foreach (Button button in ui.OnstartActiveButtons)
        {
            button.GetComponent<ButtonColorBehaviour>().OnOffBtn = true;
        }
        AddButton("toggleBackroundCOLOR", canvas, ui.toggleBackroundCOLOR, true);
        ui.LayerEinblendenBackroundImage_Button = AddButton("LayerEinblendenBackroundImage_Button", canvas, ui.toggleBackroundImageONOFF, true).GetComponent<Button>();
        AddButton("OeffneBackroundVorlagen", canvas, ui.OeffneBackroundVorlagen);
        AddButton("toggleVorschauOPEN", canvas, ui.toggleVorschauOPEN);
        AddButton("toggleFaltmarkenOnOFF", canvas, ui.toggleFaltmarkenOnOFF, true);
        ui.ButtonImageToggle = AddButton("ButtonImageToggle", canvas, ui.toggleImages, true);
        ui.Schriften_button = AddButton("Schriften_button", canvas, ui.SchriftFarbeAktiv, true);
        ui.Hintergrundfarbe_button = AddButton("Hintergrundfarbe_button", canvas, ui.HintergrundfarbeAktiv, true);
        // Farbelemnet_button and LayoutAendernButton get no handler here. A click on either only
        // flips their ButtonColorBehaviour.
        ui.Farbelemnet_button = AddButton("Farbelemnet_button", canvas, null, true);
        ui.LayoutAendernButton = AddButton("LayoutAendernButton", canvas, null, true);
        AddButton("ResetLayout", canvas, ui.ResetLayout);
        AddButton("TextElementHinzufuegen", canvas, ui.TextElementHinzufuegen);
        AddButton("ToggleLogosOnOff", canvas, ui.ToggleLogosOnOff, true);
        AddButton("ToggleHintergrundfarbeOnOff", canvas, ui.ToggleHintergrundfarbeOnOff, true);
        AddButton("ResetTheKonfigurator", canvas, ui.ResetTheKonfigurator);
        AddButton("Hilfe", canvas, ui.Hilfe);
        AddButton("Save", canvas, files.Save);
        AddButton("Load", canvas, files.Load);
        AddButton("ExportPDF", canvas, saveFlyer.ExportPDF);
        // No field keeps this object, so it can be reached only by its name.
        Add("Canvas_PopUp_Interface", null);
        GameObject dragStuff = Add("Drag_Stuff", null, typeof(Drag_Stuff));
        dragStuff.GetComponent<Drag_Stuff>().InterfaceMenue = Add("InterfaceMenue", dragStuff);
        // The lambda hands over the Drag_Stuff object built just above, because the handler takes
        // it as an argument.
        AddButton("SetCanvasPopUpInterfaceToFornt", canvas, () => ui.SetCanvasPopUpInterfaceToFornt(dragStuff));

        // The flyer's pages: outside pages 1, 5 and 6 on the front, inside pages 2 to 4 on the back.
        ui.VorderSeite = Add("VorderSeite", null);
        ui.Rückseite = Add("Rückseite", null);
        // The two pages sit side by side at the same height, so dragging and positions on one do
        // not overlap the other.
        ui.VorderSeite.transform.position = new Vector3(480, 540, 0);
        ui.Rückseite.transform.position = new Vector3(1440, 540, 0);
        // Starts the saved layout with white document and accent colours and no images. The text
        // entries are filled in below.
        files.layoutData.documentData = new DocumentData { docColor = Color.white, accentColor = Color.white };
        files.layoutData.imageData = new ImageData[0];
        // Creates one input field for each TextData.Type value, in enum order, and one TextData
        // entry that refers to that field.
        files.layoutData.textData = Enum.GetValues<TextData.Type>().Select(type =>
        {
            string name = type.ToString();
            // The last character of the type name picks the page. For example, a name ending in 3
            // goes to Rückseite, and one ending in 1, or in no digit, goes to VorderSeite. Only
            // names that start with Headline get the placeholder text.
            TMP_InputField field = AddField(name, "234".Contains(name[name.Length - 1]) ? ui.Rückseite : ui.VorderSeite, name.StartsWith("Headline") ? "Überschrift" : "");
            field.gameObject.AddComponent<ImageDragger>();
            // Fields are stacked down from y = 300 by 40 per enum value: value 0 sits at 300, and
            // value 2 at 220.
            field.transform.localPosition = new Vector3(0, 300 - 40 * (int)type, 0);
            // ManageSet_Activation.Start, which runs in the first frame, records each field's
            // position in this list's order. So the positions kept for UI_Suff.ResetLayout are the
            // ones set here.
            sets.DefaultInputFields.Add(field.gameObject);
            return new TextData { type = type, reference = field.transform, fontSize = 36 };
        }).ToArray();
        // Transform.Find searches only the direct children of VorderSeite. This line therefore
        // needs a TextData.Type member named Title that lands on the front page; otherwise
        // GetComponent is called on null and Build throws.
        ui.VorderSeite.transform.Find("Title").GetComponent<TMP_InputField>().text = "Mein Flyer";
        // Textobjekte is a copy made now, so fields added to DefaultInputFields later do not
        // appear in it.
        sets.Textobjekte = sets.DefaultInputFields.ToArray();
        references.inputFieldBehaviour = inputFields;
        references.frontPage = ui.VorderSeite.transform;
        references.backPage = ui.Rückseite.transform;
        references.background = Add("background", null);
        references.accent = Add("accent", null).transform;
        // Adds three background images and three accent images. Each accent is tagged
        // Schmuckelement so that scripts can find them by tag.
        for (int i = 0; i < 3; i++)
        {
            Add("Hintergrund", references.background, typeof(Image));
            Add("Akzent", references.accent.gameObject, typeof(Image)).tag = "Schmuckelement";
        }
        references.sliderScaleImage = Add("sliderScaleImage", canvas, typeof(Slider)).GetComponent<Slider>();

        // The text panel, the text objects' colour button, fonts and colour elements.
        TextElementChanger textElementChanger = inputFields.textElementChanger = Add("TextElementChanger", canvas, typeof(TextElementChanger)).GetComponent<TextElementChanger>();
        GameObject textPanel = textElementChanger.gameObject;
        textElementChanger.SliderFontsize = Add("SliderFontsize", textPanel, typeof(Slider)).GetComponent<Slider>();
        // The slider's value is dropped. ChangeSize is called with no argument each time the value
        // changes.
        textElementChanger.SliderFontsize.onValueChanged.AddListener(value => textElementChanger.ChangeSize());
        AddButton("SetBold", textPanel, textElementChanger.SetBold);
        AddButton("SetNormal", textPanel, textElementChanger.SetNormal);
        AddButton("Delete", textPanel, textElementChanger.Delete);
        AddPalette("TextFarben", textPanel, textElementChanger.SetColor);
        // The field itself is tagged UserInterface, while AddField tags its Text and Placeholder
        // children "Text".
        AddField("UserInterfaceField", textPanel, "").tag = "UserInterface";
        GameObject textObjekte = AddButton("ChangeColorOfInputfield", canvas, inputFields.ChangeColorOfInputfield);
        textObjekte.tag = "TextObjekte";
        // Sets the button's normal colour to blue.
        textObjekte.GetComponent<Button>().colors.normalColor = new Color(0, 0, 1, 1);
        Add("Text", textObjekte, typeof(TextMeshProUGUI));
        fonts.FontDropdown = Add("FontDropdown", canvas, typeof(TMP_Dropdown)).GetComponent<TMP_Dropdown>();
        fonts.FontDropdown.onValueChanged.AddListener(value => fonts.ChangeFontType());
        // The font assets carry only a name. That name is what Program's show command prints for a
        // text's font.
        fonts.Anton = new TMP_FontAsset { name = "Anton" };
        fonts.Calibri = new TMP_FontAsset { name = "Calibri" };
        fonts.Liberty = new TMP_FontAsset { name = "Liberty" };
        fonts.LiberationSans = new TMP_FontAsset { name = "LiberationSans" };
        GameObject farbelemente = AddPalette("Farbelemente", canvas, colorElements.ChangeColor);
        for (int i = 0; i < 3; i++)
        {
            // Each lambda needs its own copy of the loop counter. Without it, every SetColor
            // button would pass 3, the counter's value after the loop, instead of 0, 1 or 2.
            int type = i;
            AddButton("SetColor" + i, farbelemente, () => colorElements.SetColor(type));
        }

        // The other scripts: timed hide, preview animation, image drag, upload, colour picker.
        Deactivator deactivator = Add("Deactivator", canvas, typeof(Deactivator)).GetComponent<Deactivator>();
        deactivator.deactivateAfter = 1;
        AddButton("Launch", canvas, deactivator.Launch);
        // PreviewImage needs the EventTrigger added with it, because AddTrigger reads that
        // component. The hover and leave commands reach AnimateOnMouseOver and AnimateOnMouseExit
        // only through these trigger entries.
        PreviewImage preview = Add("PreviewImage", canvas, typeof(PreviewImage), typeof(EventTrigger)).GetComponent<PreviewImage>();
        preview.previewImage = Add("previewImage", preview.gameObject, typeof(Animator));
        // The Animator starts disabled, and show lists it as "disabled Animator".
        preview.previewImage.GetComponent<Animator>().enabled = false;
        AddTrigger(preview.gameObject, EventTriggerType.PointerEnter, preview.AnimateOnMouseOver);
        AddTrigger(preview.gameObject, EventTriggerType.PointerExit, preview.AnimateOnMouseExit);
        ImageDragger dragger = Add("Image", canvas, typeof(Image), typeof(Button), typeof(ImageDragger)).GetComponent<ImageDragger>();
        dragger.GetComponent<Button>().onClick.AddListener(dragger.OnImageClick);
        // This draggable image starts at half size in x and y.
        dragger.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        AddButton("SetCanvasPopUpInterfaceToFornt", dragger.gameObject, dragger.SetCanvasPopUpInterfaceToFornt);
        Upload_Image upload = Add("Upload_Image", canvas, typeof(RawImage), typeof(AspectRatioFitter), typeof(Upload_Image)).GetComponent<Upload_Image>();
        // An 8 x 8 texture kept under the name texNotFound. Show prints it as "texture 8x8"
        // wherever it ends up displayed.
        upload.texNotFound = new Texture2D(8, 8) { name = "texNotFound" };
        upload.Location = Add("Location", upload.gameObject, typeof(InputField)).GetComponent<InputField>();
        upload.ContentSize = Add("ContentSize", upload.gameObject, typeof(AspectRatioFitter));
        upload.SliderScale = Add("SliderScale", upload.gameObject, typeof(Slider)).GetComponent<Slider>();
        // As with the font size, ScaleSlider gets no argument, so the slider's value is not passed
        // to it.
        upload.SliderScale.onValueChanged.AddListener(value => upload.ScaleSlider());
        AddButton("LoadTextureFromFile", upload.gameObject, upload.LoadTextureFromFile);
        sets.Uploadimages = new[] { upload.gameObject };
        FCP_ExampleScript picker = Add("FCP_ExampleScript", canvas, typeof(FCP_ExampleScript)).GetComponent<FCP_ExampleScript>();
        picker.fcp = Add("fcp", picker.gameObject, typeof(FlexibleColorPicker)).GetComponent<FlexibleColorPicker>();
        picker.material = new Material();
        ActivationManager activation = Add("ActivationManager", null, typeof(ActivationManager)).GetComponent<ActivationManager>();
        // Each list holds one empty holder. The enabled holder is switched off at the end of
        // Build, and the disabled one stays active.
        activation.enabledObjects = new[] { Add("enabledObjects", activation.gameObject).transform };
        activation.disabledObjects = new[] { Add("disabledObjects", activation.gameObject).transform };

        // Prefabs are assets, outside the scene: they lie under an inactive holder.
        GameObject prefabs = Add("Prefabs", null);
        ui.InstantiateInputFeld = AddField("InstantiateInputFeld", prefabs, "").gameObject;
        ui.Image_Preview_Prefab = Add("Image_Preview_Prefab", prefabs, typeof(Image), typeof(Button));
        ui.Image_Preview_Prefab.transform.position = new Vector3(960, 900, 0);
        saveFlyer.resWidth = 600;
        saveFlyer.resHeight = 400;
        // The PDF goes into the application's data folder. ExportPDF itself writes its temporary
        // JPEG to the streaming assets folder instead.
        saveFlyer.SavePath = Application.dataPath + "/Flyer.pdf";
        // Objects are hidden only after everything is built, and before the first frame runs
        // Start. The back page, the text panel, the preview, the error message and the colour
        // palette therefore all start hidden.
        foreach (GameObject g in new[] { prefabs, ui.HiddenGuiCanvas, ui.BackroundCanvas, ui.BackroundColor, ui.FaltmarkenSprite, ui.LogoImage_Overlay, ui.ArbeitsblattHintergrundFarbe, ui.CanvasFuerAkzente_Preview, ui.VorschauCanvas, ui.FehlerInfomeldung, ui.FarbButtons, ui.Rückseite, textPanel, activation.enabledObjects[0].gameObject })
        {
            g.SetActive(false);
        }
    }

    static GameObject Add(string name, GameObject parent, params Type[] components)
    {
        // Every object gets a RectTransform in addition to the requested components. That is the
        // transform whose position and size show prints.
        GameObject g = new GameObject(name, components.Append(typeof(RectTransform)).ToArray());
        // With a null parent the object stays at the root. Program's show command with no name
        // lists exactly these root objects, with their subtrees.
        if (parent != null)
        {
            g.transform.SetParent(parent.transform);
        }
        return g;
    }

    static GameObject AddButton(string name, GameObject parent, UnityAction click, bool toggle = false)
    {
        GameObject g = Add(name, parent, typeof(Image), typeof(Button));
        // A null click adds no listener, so the button only does what other scripts or
        // ButtonColorBehaviour attach to it.
        if (click != null)
        {
            g.GetComponent<Button>().onClick.AddListener(click);
        }
        if (toggle)
        {
            // ButtonColorBehaviour adds its own listener in Start. It therefore runs after the
            // click handler added above and after any other listener added during Build.
            g.AddComponent<ButtonColorBehaviour>();
        }
        return g;
    }

    /// <summary>
    /// Colour buttons named after their colour, which is their normal colour.
    /// </summary>
    static GameObject AddPalette(string name, GameObject parent, UnityAction click)
    {
        GameObject palette = Add(name, parent);
        foreach ((string farbe, Color color) in Farben)
        {
            // Each colour button is named after its colour and gets that colour as its normal
            // colour. All of them share the one click handler.
            AddButton(farbe, palette, click).GetComponent<Button>().colors.normalColor = color;
        }
        return palette;
    }

    /// <summary>
    /// A TMP input field with its "Text Area/Text" and "Text Area/Placeholder", tagged "Text".
    /// </summary>
    static TMP_InputField AddField(string name, GameObject parent, string placeholder)
    {
        // The field's text is "" until something sets it. It needs both textComponent and
        // placeholder set, because the text setter writes to both.
        TMP_InputField field = Add(name, parent, typeof(TMP_InputField)).GetComponent<TMP_InputField>();
        GameObject area = Add("Text Area", field.gameObject);
        field.textComponent = Add("Text", area, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        TextMeshProUGUI hint = Add("Placeholder", area, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        hint.text = placeholder;
        field.placeholder = hint;
        // Both children are tagged "Text", so scripts that search by that tag find every field's
        // text and placeholder.
        field.textComponent.tag = hint.tag = "Text";
        return field;
    }

    static void AddTrigger(GameObject g, EventTriggerType eventID, UnityAction call)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = eventID };
        // The pointer data is dropped, so the call gets no position.
        entry.callback.AddListener(eventData => call());
        // This needs an EventTrigger already on the object; otherwise GetComponent gives null and
        // this line throws.
        g.GetComponent<EventTrigger>().triggers.Add(entry);
    }
}
