// The Unity player for the train game: it registers the two scenes, loads the Lobby and plays the
// commands read from standard input, one a line, running frames after each.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Do(line);
        }
    }

    public static void Start()
    {
        Engine.scenes["Lobby"] = Scenes.Lobby;
        Engine.scenes["Game"] = Scenes.Game;
        SceneManager.LoadScene("Lobby");
        Engine.Run(0.25f);
    }

    /// <summary>
    /// click NAME, drag NAME TARGET, enter TRIGGER NAME, key KEY, wait SECONDS, look.
    /// </summary>
    public static void Do(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Concat(new[] { "", "", "" }).ToArray();
        var a = Find(w[1]);
        var b = Find(w[2]);
        switch (w[0])
        {
            case "click" when a:
                a.GetComponent<IPointerClickHandler>()?.OnPointerClick(new PointerEventData { position = a.transform.position });
                break;
            case "drag" when a && b:
                var pointer = new PointerEventData { position = a.transform.position };
                a.GetComponent<IPointerDownHandler>()?.OnPointerDown(pointer);
                pointer.position = b.transform.position;
                a.GetComponent<IDragHandler>()?.OnDrag(pointer);
                a.GetComponent<IPointerUpHandler>()?.OnPointerUp(pointer);
                break;
            case "enter" when a?.GetComponent<Collider2D>() && b?.GetComponent<Collider2D>():
                foreach (var g in Engine.Active.Where(g => g.name == w[2]).ToList())
                {
                    a.SendMessage("OnTriggerEnter2D", g.GetComponent<Collider2D>());
                    g.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
                }
                break;
            case "key" when Enum.TryParse(w[1], out KeyCode key):
                Engine.Press(key);
                break;
            case "wait" when float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                Engine.Run(seconds);
                break;
            case "look":
                Console.Write(Screen());
                break;
            case "click":
            case "drag":
            case "enter":
                Console.WriteLine((a ? w[2] : w[1]) + " is not on screen");
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        Engine.Run(0.25f);
    }

    public static GameObject Find(string name)
    {
        return Engine.Active.FirstOrDefault(g => g.name == name);
    }

    /// <summary>
    /// The active objects as a tree, each with what it shows.
    /// </summary>
    public static string Screen()
    {
        var screen = new StringBuilder();
        foreach (var g in Engine.Active)
        {
            for (var p = g.transform.parent; p != null; p = p.parent)
            {
                screen.Append("  ");
            }
            screen.Append(g.name);
            if (g.GetComponent<Image>() is Image image && image.enabled)
            {
                screen.Append(" [" + image.sprite?.name + "]" + (image.color.a < 1 ? " alpha " + image.color.a : ""));
            }
            if (g.GetComponent<Text>() is Text text && text.enabled)
            {
                screen.Append(" \"" + text.text + "\"");
            }
            if (g.GetComponent<Button>() is Button button && !button.interactable)
            {
                screen.Append(" (not interactable)");
            }
            if (g.GetComponent<MeshRenderer>() is MeshRenderer meshRenderer)
            {
                screen.Append(" <" + meshRenderer.material?.name + ">");
            }
            if (g.GetComponent<Rigidbody2D>() is Rigidbody2D body && body.constraints != RigidbodyConstraints2D.None)
            {
                screen.Append(" (frozen)");
            }
            if (g.GetComponent<CamFollow>())
            {
                screen.Append(" at " + g.transform.position);
            }
            screen.AppendLine();
        }
        return screen.ToString();
    }
}
