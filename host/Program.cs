// The host: does the engine's part for the flyer editor's scripts. It builds the scene
// (FlyerScene), runs Start and the frame loop, and turns the commands on standard input, one a
// line, into the pointer and the keyboard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Main prints each command's result on its own line. Input ends at the end of the stream or at
    /// a line that reads "quit".
    /// </summary>
    public static void Main()
    {
        Start();
        // Before reading any input, runs frames for one second, so that effects started in Start
        // can run.
        Console.WriteLine(Run("wait 1"));
        string line;
        while ((line = Console.ReadLine()) != null && line != "quit")
        {
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>
    /// A new scene and its first frame, which runs Start.
    /// </summary>
    public static void Start()
    {
        FlyerScene.Build();
        Engine.Frame();
    }

    /// <summary>
    /// Runs one command and then one frame, and tells what it did.
    /// </summary>
    public static string Run(string command)
    {
        // The line is split into at most three parts, so the value keeps its spaces. For example,
        // "drag Title 10 -5" gives command drag, name Title and value "10 -5", and "type Title
        // Mein Flyer" gives the value "Mein Flyer".
        string[] words = command.Split(' ', 3);
        string name = words.Length > 1 ? words[1] : null;
        string value = words.Length > 2 ? words[2] : "";
        // Objects that GameObject.Find does not return stay null here. Only show falls back to
        // searching Engine.scene by name.
        GameObject target = name == null ? null : GameObject.Find(name);
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Runs frames until the added-up deltaTime reaches the given number of
                    // seconds; with a deltaTime of 0.25, "wait 1" runs 4 frames. A missing number
                    // makes float.Parse throw, which the catch turns into "error: ...".
                    for (float time = 0; time < float.Parse(name, CultureInfo.InvariantCulture); time += Time.deltaTime)
                    {
                        Engine.Frame();
                    }
                    return "did " + command;
                case "key":
                    // The key name has to match a KeyCode member exactly; otherwise Enum.Parse
                    // throws. Like wait, this returns without the extra frame run after the other
                    // commands.
                    Engine.Frame(Enum.Parse<KeyCode>(name));
                    return "did " + command;
                case "show":
                    // Hidden objects too, by name.
                    target = target ?? Engine.scene.FirstOrDefault(g => g.name == name);
                    if (target == null && name != null)
                    {
                        return "not found: " + name;
                    }
                    // With no name, lists every root object with its subtree; with a name, lists
                    // only that object's subtree. Show runs no frame.
                    return string.Join("\n", (target == null ? Engine.scene.Where(g => g.transform.parent == null) : new[] { target }).SelectMany(g => Show(g, "")));
            }
            if (target == null)
            {
                return "not found: " + name;
            }
            // The pointer starts at the target's own position, which is what the drag offset is
            // added to.
            PointerEventData pointer = new PointerEventData { position = target.transform.position };
            switch (words[0])
            {
                case "click":
                    // The selection is set first, so that click handlers can read which object was
                    // clicked. The Button's listeners then run before any PointerClick trigger
                    // entries.
                    EventSystem.current.currentSelectedGameObject = target;
                    target.GetComponent<Button>()?.onClick.Invoke();
                    Trigger(target, EventTriggerType.PointerClick, pointer);
                    break;
                case "hover":
                    Trigger(target, EventTriggerType.PointerEnter, pointer);
                    break;
                case "leave":
                    Trigger(target, EventTriggerType.PointerExit, pointer);
                    break;
                case "drag":
                    string[] by = value.Split(' ');
                    target.GetComponent<IBeginDragHandler>()?.OnBeginDrag(pointer);
                    // The drag ends at the target's position plus the two offsets: an object at
                    // (100, 200) with "drag X 10 -5" is dragged to (110, 195). A value with fewer
                    // than two numbers throws.
                    pointer = new PointerEventData { position = new Vector2(pointer.position.x + float.Parse(by[0], CultureInfo.InvariantCulture), pointer.position.y + float.Parse(by[1], CultureInfo.InvariantCulture)) };
                    target.GetComponent<IDragHandler>()?.OnDrag(pointer);
                    target.GetComponent<IEndDragHandler>()?.OnEndDrag(pointer);
                    break;
                case "type":
                    // TextMesh Pro fields are tried first and then the legacy InputField. An
                    // object with neither throws, and the result is "error: ...".
                    if (target.GetComponent<TMP_InputField>() != null)
                    {
                        target.GetComponent<TMP_InputField>().text = value;
                    }
                    else
                    {
                        target.GetComponent<InputField>().text = value;
                    }
                    break;
                case "set":
                    if (target.GetComponent<Slider>() != null)
                    {
                        target.GetComponent<Slider>().value = float.Parse(value, CultureInfo.InvariantCulture);
                    }
                    else if (target.GetComponent<TMP_Dropdown>() != null)
                    {
                        target.GetComponent<TMP_Dropdown>().value = int.Parse(value);
                    }
                    else
                    {
                        // A value without a slider or dropdown is read as hex RGB. For example,
                        // "#FF8000" gives 0xFF8000, so red is 255/255 = 1, green 128/255 ≈ 0.502
                        // and blue 0.
                        int rgb = Convert.ToInt32(value.TrimStart('#'), 16);
                        target.GetComponent<FlexibleColorPicker>().color = new Color((rgb >> 16) / 255f, (rgb >> 8 & 255) / 255f, (rgb & 255) / 255f, 1);
                    }
                    break;
                default:
                    return "unknown command: " + command;
            }
            // Every pointer, typing and set command is followed by one frame, so that Update code
            // sees the change before the result is printed.
            Engine.Frame();
            return "did " + command;
        }
        catch (Exception e)
        {
            // As in Unity, a script's exception is logged and the program goes on.
            return "error: " + (e.InnerException ?? e).Message;
        }
    }

    static void Trigger(GameObject target, EventTriggerType eventID, PointerEventData pointer)
    {
        EventTrigger trigger = target.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            return;
        }
        // The matching entries are copied first, so a callback can add or remove triggers without
        // breaking this loop.
        foreach (EventTrigger.Entry entry in trigger.triggers.Where(e => e.eventID == eventID).ToList())
        {
            entry.callback.Invoke(pointer);
        }
    }

    /// <summary>
    /// A line an object: name, active or not, tag, and what its components show.
    /// </summary>
    static IEnumerable<string> Show(GameObject g, string indent)
    {
        // Each line shows name, active state, tag and one part per component. Children follow,
        // indented two more spaces per level.
        yield return indent + g.name + (g.activeSelf ? " active " : " inactive ") + g.tag + string.Concat(g.GetComponents<Component>().Select(Describe));
        foreach (Transform child in g.transform)
        {
            foreach (string line in Show(child.gameObject, indent + "  "))
            {
                yield return line;
            }
        }
    }

    static string Describe(Component c)
    {
        // The "disabled" prefix is printed only for TextMeshProUGUI and for components without a
        // case of their own. For example, a placeholder hidden by a non-empty text shows as "
        // disabled TextMeshProUGUI text ''".
        string shown = c is Behaviour b && !b.enabled ? " disabled " + c.GetType().Name : "";
        switch (c)
        {
            case TextMeshProUGUI t:
                return shown + " text '" + t.text + "' " + t.color + " " + t.font?.name + " " + t.fontSize + " " + t.fontStyle;
            case Text t:
                return " text '" + t.text + "'";
            case Image i:
                return " " + i.color + (i.sprite == null ? "" : " sprite " + i.sprite.texture.width + "x" + i.sprite.texture.height);
            case RawImage r:
                return r.texture == null ? "" : " texture " + r.texture.width + "x" + r.texture.height;
            case Slider s:
                return " value " + s.value;
            case RectTransform r:
                return " at " + r.position + " size " + r.sizeDelta;
            default:
                return shown;
        }
    }
}
