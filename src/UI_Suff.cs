/*
 * Drives the flyer editor's UI from button callbacks: the toggle methods flip a flag, then
 * activate or deactivate the matching objects, and many also set OnOffBtn on a
 * ButtonColorBehaviour and call its TaskOnClick so that button follows a change or a refusal.
 * Messages go through the shared FehlerInfomeldung panel, whose Panel/Text_Infomeldung text and Ja
 * and Nein children are looked up by name on each use. Object lists come from ManageSet_Activation
 * and input-field state from InputFieldBehaviour, both fetched with GetComponent from this same
 * object. Start resets the flags, and half a second later a coroutine switches work mode on.
 * Background templates and logos are decoded from PNG files under StreamingAssets.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class UI_Suff : MonoBehaviour
{

    //hier stellen wir die gui objekte,buttons usw ein !!!



    //Scripte in denen Zeug steht...
    public bool ToggleUploadStuff = false;
    public GameObject HauptCanvas;
    public GameObject HiddenGuiCanvas;
    public GameObject BackroundCanvas;
    public GameObject VorderSeite;
    public GameObject Rückseite;
    public GameObject BackroundColor;
    public GameObject FarbelementeCanvas;
    public GameObject VorschauCanvas;
    public GameObject PanelUI_Blocker;
    /// <summary>
    /// Each non-null entry is tinted light red in Start; null slots are skipped.
    /// </summary>
    public Button[] OnstartActiveButtons;
    public GameObject Panel_BackroundInterfaceColor;
    bool BackroundonOff;
    bool BackroundCOLORonOff;
    bool ArbeitsmodusOn = false;

    bool VorderseiteOnOFF = false;
    bool RückseiteOnOFF = false;
    bool FarbelementeOnOff = false;
    bool TexteOff = false;
    bool VorschauOnOff = false;
    bool ImagesOnOff = false;

    public GameObject LayoutAendernButton;
    public GameObject InfoText;
    public GameObject VorderseiteVorschau;
    public GameObject RückseiteVorschau;

    //Speicherbutton 
    public GameObject SpeicherbuttonText;
    public GameObject SpeicherbuttonTextSmall;
    bool IstHintergrundBilderDialogOffen = false;



    //Hintergrundgeracke
    public GameObject CanvasFarbelemente;
    public GameObject CanvasFuerAkzente_Preview;
    public GameObject FuerAkzentePreview_Content;
    public GameObject Image_Prefab;
    public GameObject Image_Preview_Prefab;
    public GameObject Panel_ImagePreview;
    public GameObject LayoutUndBilderButton;

    string folderPath;
    string[] filePaths;
    byte[] pngBytes;
    /// <summary>
    /// World position of the most recently made preview; each new preview is placed 450 units
    /// lower, so with the prefab at y = 1000 the first lands at 550 and the second at 100.
    /// </summary>
    Vector2 lastVector;
    bool DOOnce = false;
    public Button LayerEinblendenBackroundImage_Button;
    List<byte> PnGByteListe;

    //Zusatzfeatures
    public GameObject[] Flyer3Dobjekt;
    RenderTexture FlyerRenderTexture;
    Texture2D tempTex;
    public GameObject RenderTexCamera;
    public GameObject LogoOverlay;
    public bool FaltmarkenOn;
    public GameObject FaltmarkenSprite;
    public GameObject ButtonfaltText;
    public GameObject FehlerInfomeldung;
    public GameObject ButtonImageToggle;

    //Farbwerkzeuge
    public GameObject FarbButtons;
    public bool SchriftBoolIstAktiv = false;
    public bool FarbelementeBoolIstAktiv = false;
    public bool Hintergrundfarbe = false;
    public GameObject ArbeitsblattHintergrundFarbe;
    public GameObject Hintergrundfarbe_button;
    public GameObject Farbelemnet_button;
    public GameObject Schriften_button;
    public GameObject FarbakzenteOnOFFButton;
    public GameObject ResetLayoutButton;
    public GameObject BildHochladenButton;
    public GameObject Panel_AbdeckungLayout;
    /// <summary>
    /// Read live from the OnOffBtn flag of the ButtonColorBehaviour on LayoutAendernButton at every
    /// access, so it follows that button's current state rather than a copy kept here.
    /// </summary>
    public bool LayoutAendernAn { get { return LayoutAendernButton.GetComponent<ButtonColorBehaviour>().OnOffBtn; } }
    public GameObject Fehlermeldung;
    public GameObject SpeicherButton;
    public GameObject Hilfslinien;
    public GameObject ButtonText_RasterEinblenden;
    public GameObject PfuschDropdownButtonverstecken;
    public GameObject InstantiateInputFeld;
    public GameObject LogoImage_Overlay;
    bool LogosOnOff;
    bool HintergrundfabreOn;
    /// <summary>
    /// Filled by Button01_ChangeFarbelemnteColor with the text and placeholder objects tagged
    /// "Text"; this class only adds to it.
    /// </summary>
    public List<GameObject> NurdieTextObjekte = new List<GameObject>();

    public Button Ja;
    public Button Nein;


    void Start()
    {
        // Work mode is left off here and switched on by the coroutine after half a second, not
        // directly.
        ToggleUploadStuff = false;
        BackroundonOff = false;
        ArbeitsmodusOn = false;
        BackroundCOLORonOff = false;
        VorderseiteOnOFF = true;
        RückseiteOnOFF = false;
        FarbelementeOnOff = false;
        ImagesOnOff = false;
        TexteOff = false;

        foreach (var button in OnstartActiveButtons)
        {
            if (button != null)
            {
                button.GetComponent<Image>().color = new Color32(255, 100, 100, 255);
            }
        }

        // The same call the off branch of toggleArbeitsmodus makes, so the fields begin in that
        // state before the delayed toggle runs CheckInputfieldBACK.
        GetComponent<InputFieldBehaviour>().CheckInputfield();
        StartCoroutine(ArbeitsmodusButtonersatz());

    }

    /// <summary>
    /// Waits 0.5 s of scaled time, then flips ArbeitsmodusOn from the false set in Start to true
    /// and hides PfuschDropdownButtonverstecken; it is started once, from Start.
    /// </summary>
    IEnumerator ArbeitsmodusButtonersatz()
    {

        yield return new WaitForSeconds(0.5f);
        toggleArbeitsmodus();
        PfuschDropdownButtonverstecken.SetActive(false);
    }

    void Update()
    {



    }


    /// <summary>
    /// ArbeitsmodusOn and ToggleUploadStuff are flipped together, so as both start false they stay
    /// equal unless other code writes the public one. On: the UI blocker is hidden and the hidden
    /// GUI and every upload image are shown. Off: the reverse, plus the info text is set and, while
    /// layout editing is on, its button's TaskOnClick is invoked.
    /// </summary>
    public void toggleArbeitsmodus() //Alt 
    {
        // Entries are used without a null check, so every slot of Uploadimages must hold an
        // object.
        GameObject[] imagesListet = GetComponent<ManageSet_Activation>().Uploadimages;
        ArbeitsmodusOn = !ArbeitsmodusOn;
        ToggleUploadStuff = !ToggleUploadStuff;

        if (ArbeitsmodusOn)
        {
            GetComponent<InputFieldBehaviour>().CheckInputfieldBACK();
            PanelUI_Blocker.SetActive(false);
            HiddenGuiCanvas.SetActive(true);
            foreach (GameObject g in imagesListet)
            {
                g.SetActive(true);
            }
        }

        if (!ArbeitsmodusOn)
        {
            InfoText.GetComponent<TextMeshProUGUI>().text =
            "Hier Sehen Sie nur die von Ihnen bearbeitetn Textelemente und Flyer Inhalte";
            GetComponent<InputFieldBehaviour>().CheckInputfield();
            PanelUI_Blocker.SetActive(true);
            HiddenGuiCanvas.SetActive(false);

            foreach (GameObject g in imagesListet)
            {
                g.SetActive(false);
            }

            if (LayoutAendernAn)
            {
                LayoutAendernButton.GetComponent<ButtonColorBehaviour>().TaskOnClick();
            }

        }

    }
    public void toggleTexte()
    {
        // TexteOff starts false, so the first call hides every object in Textobjekte and the next
        // shows them again.
        TexteOff = !TexteOff;
        GameObject[] TextListe = GetComponent<ManageSet_Activation>().Textobjekte;
        if (!TexteOff)
        {
            foreach (GameObject g in TextListe)
            {
                g.SetActive(true);
            }
        }
        if (TexteOff)
        {
            foreach (GameObject g in TextListe)
            {
                g.SetActive(false);
            }
        }
    }

    public void toggleBackroundCOLOR()
    {

        // The flag starts false in Start, so the first call shows BackroundColor and the second
        // hides it.
        BackroundCOLORonOff = !BackroundCOLORonOff;
        if (BackroundCOLORonOff)
        {
            BackroundColor.SetActive(true);
        }

        if (!BackroundCOLORonOff)
        {
            BackroundColor.SetActive(false);
        }
    }



    /// <summary>
    /// Switching on needs a sprite on Image_Prefab or an open template dialog. Without either, the
    /// message panel is shown, the flag is put back to false and the layer button is set off
    /// through OnOffBtn and TaskOnClick; the second if then sees false and hides BackroundCanvas in
    /// the same call, so a refused switch-on ends hidden.
    /// </summary>
    public void toggleBackroundImageONOFF() //Alt
    {
        BackroundonOff = !BackroundonOff;
        Debug.Log(BackroundonOff);

        if (BackroundonOff)
        {
            BackroundCanvas.SetActive(true);
            if (Image_Prefab.GetComponent<Image>().sprite != null || IstHintergrundBilderDialogOffen)
            {
                foreach (GameObject g in GetComponent<ManageSet_Activation>().Bilder)
                {
                    BackroundCanvas.SetActive(true);
                }
            }

            if (Image_Prefab.GetComponent<Image>().sprite == null && !IstHintergrundBilderDialogOffen)
            {
                FehlerInfomeldung.SetActive(true);
                FehlerInfomeldung.transform.Find("Panel").transform.Find("Text_Infomeldung").GetComponent<Text>().text = "Bisher wurden noch kein Hintergrundbild ausgewählt, verwenden Sie hierfür den Reiter >>Layout<< und das Menue >>Hintergrundbild hinzufügen<< ";
                FehlerInfomeldung.transform.Find("Panel").transform.Find("Ja").gameObject.SetActive(false);
                FehlerInfomeldung.transform.Find("Panel").transform.Find("Nein").gameObject.SetActive(false);
                BackroundonOff = false;
                LayerEinblendenBackroundImage_Button.GetComponent<ButtonColorBehaviour>().OnOffBtn = false;
                LayerEinblendenBackroundImage_Button.GetComponent<ButtonColorBehaviour>().TaskOnClick();

            }
        }

        if (!BackroundonOff)
        {

            BackroundCanvas.SetActive(false);
        }

    }



    public void OeffneBackroundVorlagen()
    {

        // The previews are made at the first opening only; later openings show the same buttons.
        if (!DOOnce)
        {
            ImageLoader();
        }
        CanvasFuerAkzente_Preview.SetActive(true);


        // Going through toggleBackroundImageONOFF with IstHintergrundBilderDialogOffen set lets
        // the background switch on before any sprite is chosen; if it is already on, only the
        // preview canvas opens.
        if (!BackroundonOff)
        {
            IstHintergrundBilderDialogOffen = true;
            toggleBackroundImageONOFF();
        }

    }

    //Zieht die Bilder unter StreamingAssets/FarbAkzente und pripped sie als PNG aufs UI.

    void ImageLoader()
    {
        // Every call reads the whole folder again and adds new preview buttons, so
        // OeffneBackroundVorlagen calls it once.
        folderPath = Application.streamingAssetsPath + "/FarbAkzente"; // Path to the directory where your PNG files are stored
        // Directory.GetFiles throws if the folder does not exist, and an empty folder gives no
        // previews; the returned order is not guaranteed to be sorted, so preview order follows
        // the file system.
        filePaths = Directory.GetFiles(folderPath, "*.png"); // Get all PNG file paths in the directory

        // The previews stack down from the prefab's position; DOOnce then tells
        // OeffneBackroundVorlagen that they are made.
        if (!DOOnce)
        {
            lastVector = Image_Preview_Prefab.GetComponent<RectTransform>().position;
            DOOnce = true;
        }
        for (int i = 0; i < filePaths.Length; i++)
        {
            pngBytes = File.ReadAllBytes(filePaths[i]);
            // The 2x2 size is only a placeholder; LoadImage replaces it with the PNG's own width
            // and height.
            Texture2D myTexT = new Texture2D(2, 2);
            myTexT.LoadImage(pngBytes);
            // The rect covers the whole texture, with the pivot at the centre and 100 pixels per
            // unit.
            Sprite myNameSpriteT = Sprite.Create(myTexT, new Rect(0, 0,
            myTexT.width, myTexT.height), new Vector2(0.5f, 0.5f), 100);
            GameObject myNameImage = Instantiate(Image_Preview_Prefab, new Vector2(lastVector.x, lastVector.y - 450), Quaternion.identity);
            myNameImage.GetComponent<Image>().sprite = myNameSpriteT;
            // Setting transform.parent keeps the world position given to Instantiate; the scale is
            // then reset to one so the new parent does not shrink or grow the preview.
            myNameImage.transform.parent = FuerAkzentePreview_Content.transform;
            myNameImage.GetComponent<RectTransform>().localScale = Vector3.one;
            lastVector = myNameImage.GetComponent<RectTransform>().position;
            // myNameImage is declared inside the loop body, so each listener captures its own
            // preview and a click passes that preview's Image.
            myNameImage.transform.GetComponent<Button>().onClick.AddListener(() => { ImageLoaderEntscheidung(myNameImage.GetComponent<Image>()); });
        }
    }

    /// <summary>
    /// Copies the chosen preview's sprite to Image_Prefab, closes the preview canvas and sets the
    /// layer button off through OnOffBtn and TaskOnClick. BackroundonOff is then set directly
    /// instead of toggled, so the missing-sprite check does not run, and clearing
    /// IstHintergrundBilderDialogOffen ends the pick.
    /// </summary>
    public void ImageLoaderEntscheidung(Image DasBild)
    {
        Image_Prefab.GetComponent<Image>().sprite = DasBild.GetComponent<Image>().sprite;
        CanvasFuerAkzente_Preview.SetActive(false);
        LayerEinblendenBackroundImage_Button.GetComponent<ButtonColorBehaviour>().OnOffBtn = false;
        LayerEinblendenBackroundImage_Button.GetComponent<ButtonColorBehaviour>().TaskOnClick();
        BackroundonOff = true;
        BackroundCanvas.SetActive(true);
        IstHintergrundBilderDialogOffen = false;
    }



    public void toggleVorschauOPEN()
    {
        LogoOverlay.SetActive(false);

        // Outside layout editing, the camera's RenderTexture is copied into tempTex (RGB24, no
        // mipmaps) and that still image is put on every Flyer3Dobjekt material; in layout editing
        // only the canvas and input fields change.
        if (!LayoutAendernAn)
        {
            FlyerRenderTexture = RenderTexCamera.GetComponent<Camera>().targetTexture;

            // The previous snapshot is released before a new one is taken.
            Destroy(tempTex);
            tempTex = new Texture2D(FlyerRenderTexture.width, FlyerRenderTexture.height, TextureFormat.RGB24, false);
            // ReadPixels reads from RenderTexture.active, so the camera's texture is made active
            // first; Apply then uploads the read pixels to the GPU.
            RenderTexture.active = FlyerRenderTexture;
            tempTex.ReadPixels(new Rect(0, 0, FlyerRenderTexture.width, FlyerRenderTexture.height), 0, 0);
            tempTex.Apply();
            foreach (GameObject g in Flyer3Dobjekt)
            {
                // Accessing .material gives each renderer its own material instance, so the
                // snapshot is set object by object.
                g.GetComponent<Renderer>().material.mainTexture = tempTex;
            }
            VorschauCanvas.SetActive(true);
            GetComponent<InputFieldBehaviour>().CheckInputfield();
        }

        if (LayoutAendernAn)
        {
            VorschauCanvas.SetActive(true);
            GetComponent<InputFieldBehaviour>().CheckInputfield();
        }





    }



    public void toggleVorschauCLOSE()
    {
        // The logo overlay hidden by toggleVorschauOPEN is shown again only while logos are
        // switched on.
        if (LogosOnOff)
        {
            LogoOverlay.SetActive(true);
        }

        if (!LayoutAendernAn)
        {
            // The live RenderTexture goes back on the 3D objects so they follow the camera again;
            // tempTex stays alive until the next opening destroys it.
            FlyerRenderTexture = RenderTexCamera.GetComponent<Camera>().targetTexture;

            foreach (GameObject g in Flyer3Dobjekt)
            {
                g.GetComponent<Renderer>().material.mainTexture = FlyerRenderTexture;
            }


            VorschauCanvas.SetActive(false);
            GetComponent<InputFieldBehaviour>().CheckInputfieldBACK();
        }

        if (LayoutAendernAn)
        {
            VorschauCanvas.SetActive(false);
            GetComponent<InputFieldBehaviour>().CheckInputfieldBACK();
        }



    }

    public void toggleFaltmarkenOnOFF()
    {

        // FaltmarkenOn is public and not reset in Start, so its first value comes from the
        // Inspector.
        FaltmarkenOn = !FaltmarkenOn;
        if (FaltmarkenOn)
        {
            FaltmarkenSprite.SetActive(true);
        }
        if (!FaltmarkenOn)
        {
            FaltmarkenSprite.SetActive(false);
        }



    }


    public void toggleImages()
    {
        ImagesOnOff = !ImagesOnOff;
        
        if (ImagesOnOff)
        {
            // With an empty Bilder list the switch-on is refused: a message is shown, the flag
            // returns to false and the image button is set off, after which the !ImagesOnOff
            // branch runs over the empty list and does nothing.
            if (GetComponent<ManageSet_Activation>().Bilder.Count > 0)
            {
                foreach (GameObject g in GetComponent<ManageSet_Activation>().Bilder)
                {
                    // Null entries in Bilder are skipped in both branches.
                    if (g != null)
                    {
                        g.SetActive(true);
                    }
                }
            }
            else
            {
                FehlerInfomeldung.SetActive(true);
                FehlerInfomeldung.transform.Find("Panel").transform.Find("Text_Infomeldung").GetComponent<Text>().text = "Bisher wurden noch keine Bilder hochgeladen verwenden Sie hierfür den Reiter >>Layout<< und das Menue >>Bilder Hochladen<< ";
                FehlerInfomeldung.transform.Find("Panel").transform.Find("Ja").gameObject.SetActive(false);
                FehlerInfomeldung.transform.Find("Panel").transform.Find("Nein").gameObject.SetActive(false);
                ImagesOnOff = false;
                ButtonImageToggle.GetComponent<ButtonColorBehaviour>().OnOffBtn = false;
                ButtonImageToggle.GetComponent<ButtonColorBehaviour>().TaskOnClick();
            }
        }
        if (!ImagesOnOff)
        {
            foreach (GameObject g in GetComponent<ManageSet_Activation>().Bilder)
            {
                if (g != null)
                {
                    g.SetActive(false);
                }
            }
        }
    }

    public void SchriftFarbeAktiv()
    {
        // Turning font colour on clears the other two colour flags and pushes OnOffBtn = true plus
        // TaskOnClick to the background and element buttons. FarbButtons is hidden only when all
        // three flags end false, for example when font colour is switched off while the other two
        // are already off.
        SchriftBoolIstAktiv = !SchriftBoolIstAktiv;
        if (SchriftBoolIstAktiv)
        {
            FarbButtons.SetActive(true);
            SchriftBoolIstAktiv = true;
            FarbelementeBoolIstAktiv = false;
            Hintergrundfarbe = false;
            Hintergrundfarbe_button.GetComponent<ButtonColorBehaviour>().OnOffBtn = true;
            Hintergrundfarbe_button.GetComponent<ButtonColorBehaviour>().TaskOnClick();
            Farbelemnet_button.GetComponent<ButtonColorBehaviour>().OnOffBtn = true;
            Farbelemnet_button.GetComponent<ButtonColorBehaviour>().TaskOnClick();
        }


        if (!FarbelementeBoolIstAktiv && !SchriftBoolIstAktiv && !Hintergrundfarbe)
        {
            FarbButtons.SetActive(false);


        }
    }
    public void HintergrundfarbeAktiv()
    {
        // Follows the same pattern as SchriftFarbeAktiv for the background colour, but each
        // switch-on also shows the print-cost warning with Ja and Nein hidden, and it pushes the
        // element and font buttons.
        Hintergrundfarbe = !Hintergrundfarbe;
        if (Hintergrundfarbe)
        {
            FehlerInfomeldung.SetActive(true);
            FehlerInfomeldung.transform.Find("Panel").transform.Find("Text_Infomeldung").GetComponent<Text>().text = "Wählen Sie eine Farbe aus. ACHTUNG Eine Veränderung der Hintergrundfarbe (Nicht Weiß) kann zu hohen Druckkosten führen und ist eine erhöhte Belastung für unsere Umwelt.";
            FehlerInfomeldung.transform.Find("Panel").transform.Find("Ja").gameObject.SetActive(false);
            FehlerInfomeldung.transform.Find("Panel").transform.Find("Nein").gameObject.SetActive(false);
            FarbButtons.SetActive(true);
            SchriftBoolIstAktiv = false;
            FarbelementeBoolIstAktiv = false;
            Hintergrundfarbe = true;
            Farbelemnet_button.GetComponent<ButtonColorBehaviour>().OnOffBtn = true;
            Farbelemnet_button.GetComponent<ButtonColorBehaviour>().TaskOnClick();
            Schriften_button.GetComponent<ButtonColorBehaviour>().OnOffBtn = true;
            Schriften_button.GetComponent<ButtonColorBehaviour>().TaskOnClick();
        }
        if (!FarbelementeBoolIstAktiv && !SchriftBoolIstAktiv && !Hintergrundfarbe)
        {
            FarbButtons.SetActive(false);
        }
    }


    /// <summary>
    /// The colour is the normalColor of the Button on
    /// EventSystem.current.currentSelectedGameObject, so this must run from a colour button's
    /// click, while that button is the selected object. In font mode it colours the collected text
    /// objects and in background mode ArbeitsblattHintergrundFarbe; both apply in one call if both
    /// flags are set.
    /// </summary>
    public void Button01_ChangeFarbelemnteColor()
    {
        if (SchriftBoolIstAktiv)
        {

            foreach (TMP_InputField inputfeld in GetComponent<InputFieldBehaviour>().InputFields)
            {
                // Transform.Find returns null for a missing child, so every input field needs Text
                // Area/Text and Text Area/Placeholder children or the tag read fails.
                if (inputfeld.transform.Find("Text Area/Text").tag == "Text")
                {
                    NurdieTextObjekte.Add(inputfeld.transform.Find("Text Area/Text").gameObject);
                }
                if (inputfeld.transform.Find("Text Area/Placeholder").tag == "Text")
                {
                    NurdieTextObjekte.Add(inputfeld.transform.Find("Text Area/Placeholder").gameObject);
                }

                // This loop sits inside the input-field loop, so after each field it recolours
                // every object collected so far.
                foreach (GameObject g in NurdieTextObjekte)
                {
                    GameObject ImageColorButton = EventSystem.current.currentSelectedGameObject.gameObject;
                    g.GetComponent<TextMeshProUGUI>().color = ImageColorButton.GetComponent<Button>().colors.normalColor;
                    g.gameObject.GetComponent<TextMeshProUGUI>().color = ImageColorButton.GetComponent<Button>().colors.normalColor;
                }
            }
        }

        if(Hintergrundfarbe){

              GameObject ImageColorButton = EventSystem.current.currentSelectedGameObject.gameObject;
                    ArbeitsblattHintergrundFarbe.GetComponent<Image>().color = ImageColorButton.GetComponent<Button>().colors.normalColor;
        }
    }
    public void ResetLayout()
    {
        // Only fields whose parent is active are moved, so only the side currently shown is reset.
        foreach (GameObject g in GetComponent<ManageSet_Activation>().DefaultInputFields)
        {
            if (g.transform.parent.gameObject.activeSelf) //vorherige UrsprungsPosition....
            {
                // IndexOf gives the field's first position in DefaultInputFields, and
                // DefaultInputFieldsPositions must hold the matching anchored position at that
                // same index.
                int i = GetComponent<ManageSet_Activation>().DefaultInputFields.IndexOf(g);
                g.GetComponent<RectTransform>().anchoredPosition = GetComponent<ManageSet_Activation>().DefaultInputFieldsPositions[i];
            }
        }
    }


    public void TextElementHinzufuegen()
    {

        // The clone is placed at half the screen width and height and then moved again to the same
        // point below.
        GameObject InteractionPoint = Instantiate(InstantiateInputFeld, new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0), Quaternion.identity);
        // Destroy is deferred to the end of the frame, so the clone's EventTrigger still exists
        // for the rest of this method.
        Destroy(InteractionPoint.GetComponent<EventTrigger>());


        InteractionPoint.gameObject.tag = "TextObjekte";


        InteractionPoint.transform.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);//setzte gui in die mitte des feldes
        InteractionPoint.transform.Find("Text Area/Placeholder").GetComponent<TextMeshProUGUI>().text = "NEUES FELD";
        GetComponent<InputFieldBehaviour>().AddTriggerEvents();
        // Both checks run, so if both sides are active the back side wins, and if neither is, the
        // clone keeps no parent; SetParent keeps the centred world position.
        if (VorderSeite.activeSelf)
        {
            InteractionPoint.transform.SetParent(VorderSeite.transform);
        }
        if (Rückseite.activeSelf)
        {
            InteractionPoint.transform.SetParent(Rückseite.transform);
        }
    }


    public void ToggleLogosOnOff()
    {
        LogosOnOff = !LogosOnOff;
        if (LogosOnOff)
        {
            LogoImage_Overlay.SetActive(true);
            folderPath = Application.streamingAssetsPath + "/Logos";
            filePaths = Directory.GetFiles(folderPath, "*.png"); // Get all PNG file paths in the directory
            // Every PNG in StreamingAssets/Logos is decoded and assigned in turn, so only the last
            // file in GetFiles order stays on the overlay. Each switch-on decodes the files again,
            // and an empty folder leaves the previous sprite in place.
            for (int i = 0; i < filePaths.Length; i++)
            {
                pngBytes = File.ReadAllBytes(filePaths[i]);
                Texture2D myTexT = new Texture2D(2, 2);
                myTexT.LoadImage(pngBytes);
                Sprite myNameSpriteT = Sprite.Create(myTexT, new Rect(0, 0,
                myTexT.width, myTexT.height), new Vector2(0.5f, 0.5f), 100);

                LogoImage_Overlay.GetComponent<Image>().sprite = myNameSpriteT;

            }
        }

        if (!LogosOnOff)
        {
            LogoImage_Overlay.SetActive(false);
        }


    }

    public void ToggleHintergrundfarbeOnOff()
    {
        HintergrundfabreOn = !HintergrundfabreOn;
        if (HintergrundfabreOn)
        {

            // The white-colour hint is only advice: the background object is shown in either case.
            if (ArbeitsblattHintergrundFarbe.GetComponent<Image>().color == Color.white)
            {
            FehlerInfomeldung.SetActive(true);
            FehlerInfomeldung.transform.Find("Panel").transform.Find("Text_Infomeldung").GetComponent<Text>().text = "Die Hintergrundfarbe ist Momentan Weiß - Möchten Sie diese ändern, klicken Sie bitte unter dem Punkt Farbe Global ändern Reiter >>Hintergrundfarbe<< und klicken Sie auf eine Farbe .";
            FehlerInfomeldung.transform.Find("Panel").transform.Find("Ja").gameObject.SetActive(false);
            FehlerInfomeldung.transform.Find("Panel").transform.Find("Nein").gameObject.SetActive(false);
            
            }

            ArbeitsblattHintergrundFarbe.SetActive(true);
        }

        if (!HintergrundfabreOn)
        {
            ArbeitsblattHintergrundFarbe.SetActive(false);
        }
    }

    public void ResetTheKonfigurator()
    {
        // Changes no state; it only shows the confirm dialog with Ja and Nein visible, which the
        // other message methods hide.
        FehlerInfomeldung.SetActive(true);
        FehlerInfomeldung.transform.Find("Panel").transform.Find("Text_Infomeldung").GetComponent<Text>().text = "ACHTUNG - Sie sind im Begriff ihre Gestaltung zu verwerfen und alle Einstellungen zurückzusetzen. Möchten Sie Vortfahren?";
        FehlerInfomeldung.transform.Find("Panel").transform.Find("Nein").gameObject.SetActive(true);
        FehlerInfomeldung.transform.Find("Panel").transform.Find("Ja").gameObject.SetActive(true);
    }

    public void Hilfe()
    {
        FehlerInfomeldung.SetActive(true);
        FehlerInfomeldung.transform.Find("Panel").transform.Find("Text_Infomeldung").GetComponent<Text>().text = "Hilf dir Selbst!";
        FehlerInfomeldung.transform.Find("Panel").transform.Find("Ja").gameObject.SetActive(false);
        FehlerInfomeldung.transform.Find("Panel").transform.Find("Nein").gameObject.SetActive(false);
    }

    public void SetCanvasPopUpInterfaceToFornt(GameObject TheObject)
    {
        // GameObject.Find matches only active objects, so Canvas_PopUp_Interface must be active,
        // and the moved object must carry Drag_Stuff.
        TheObject.transform.SetParent(GameObject.Find("Canvas_PopUp_Interface").transform);
        TheObject.GetComponent<Drag_Stuff>().hideInterfaceMenue();
    }

}
