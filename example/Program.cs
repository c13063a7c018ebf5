// The example does the engine's part: it opens the Splash scene and takes a player's keys and
// clicks as typed commands, one a line on standard input (see README.md).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private static GameObject _hovered;

    public static void Main()
    {
        Scenes.Register();
        Engine.Open("Splash");
        string line;
        while (!Engine.QuitCalled && (line = Console.ReadLine()) != null)
        {
            try
            {
                Do(line.Trim());
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                Console.WriteLine("cannot do: " + line);
            }
        }
    }

    private static void Do(string line)
    {
        string command = line.Split(' ')[0];
        string argument = line.Substring(command.Length).Trim();
        switch (command)
        {
            case "run":
                Engine.Run(int.Parse(argument));
                break;
            case "hold":
                Input.Press(Enum.Parse<KeyCode>(argument));
                break;
            case "release":
                Input.Release(Enum.Parse<KeyCode>(argument));
                break;
            case "tap":
                Input.Press(Enum.Parse<KeyCode>(argument));
                Engine.Frame();
                Input.Release(Enum.Parse<KeyCode>(argument));
                break;
            case "click":
                Click(argument);
                break;
            case "hover":
                Hover(argument);
                break;
            case "show":
                Show(argument);
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // A click on the active object: its Button's onClick, else OnMouseDown, which the engine sends
    // a GUI element under the mouse; then one frame.
    public static void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
            Console.WriteLine("no active object " + name);
        else if (target.GetComponent<Button>() != null)
            target.GetComponent<Button>().onClick.Invoke();
        else
            target.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        Engine.Frame();
    }

    // The mouse leaves what it was over and moves onto the active object (or onto nothing); then
    // one frame.
    public static void Hover(string name)
    {
        if (_hovered != null && _hovered.activeInHierarchy)
            _hovered.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
        _hovered = GameObject.Find(name);
        if (_hovered != null)
            _hovered.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
        Engine.Frame();
    }

    private static void Show(string prefix)
    {
        Console.WriteLine("scene " + Engine.LoadedScene + " " + Application.loadedLevel);
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && o.name.StartsWith(prefix)))
        {
            string line = o.name + " " + o.transform.position;
            if (o.GetComponent<GUIText>() != null)
                line += " \"" + o.GetComponent<GUIText>().text.Replace("\n", "\\n") + "\" " + o.GetComponent<GUIText>().color;
            if (o.GetComponent<GUITexture>() != null)
                line += " " + o.GetComponent<GUITexture>().color;
            if (o.GetComponent<Text>() != null)
                line += " \"" + o.GetComponent<Text>().text + "\"";
            if (o.GetComponent<Image>() != null)
                line += " " + o.GetComponent<Image>().color + " " + o.GetComponent<Image>().sprite?.name;
            Console.WriteLine(line);
        }
    }
}
