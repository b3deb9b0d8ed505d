/*
 * Holds the texts, contact details, graphic names and three colours of one flyer as fields of a
 * MonoBehaviour, with no logic of its own; Start and Update are empty, so the public values change
 * only through the Inspector or code that writes them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;



public class UI_Intro_Film_InterviewValues : MonoBehaviour
{
    /// <summary>
    /// Nine bullet-point texts, each null until something assigns it, so readers must allow for
    /// null.
    /// </summary>
    public string Inputfeld_Stichpunkt1 = null;
    public string Inputfeld_Stichpunkt2 = null;
    public string Inputfeld_Stichpunkt3 = null;
    public string Inputfeld_Stichpunkt4 = null;
    public string Inputfeld_Stichpunkt5 = null;
    public string Inputfeld_Stichpunkt6 = null;
    public string Inputfeld_Stichpunkt7 = null;
    public string Inputfeld_Stichpunkt8 = null;
    public string Inputfeld_Stichpunkt9 = null;

    public string InputFeld_Titel1 = null;
    public string InputFeld_Schlagwort1 = null;
    public string InputFeld_Schlagwort2 = null;

    public string Inputfeld_Ueberschrift_Seite_2 = null;
    public string Inputfeld_Ueberschrift_Seite_3 = null;
    public string Inputfeld_Ueberschrift_Seite_4 = null;
    public string Inputfeld_Ueberschrift_Seite_5 = null;
    public string Inputfeld_Ueberschrift_Seite_6 = null;
    public string email;
    public string homepage;
    public string gruppe;
    public string ansprechpartner;
    public string Telefon;
    /// <summary>
    /// Starts as an empty list rather than null, so it can be added to at once.
    /// </summary>
    public List<string> GrafikListe = new List<string>();


    UnityEngine.Color32 Hintegrundfarbe;
    UnityEngine.Color32 Schriftfarbe;
    UnityEngine.Color32 Akzentfarbe;


    void Start()
    {
       

    }
    void Update()
    {

    }

}
