// The commands read from standard input: frames, key, axis, click, button and show.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    public static void Run(TextReader input, TextWriter output)
    {
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            Do(line, output);
        }
    }

    public static void Do(string line, TextWriter output)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string argument = string.Join(" ", words.Skip(1));
        if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out int frames))
        {
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame();
            }
        }
        else if (words.Length == 2 && words[0] == "key")
        {
            Engine.Press(words[1]);
            Engine.Frame();
        }
        else if (words.Length == 3 && words[0] == "axis" && (words[1] == "Horizontal" || words[1] == "Vertical") && float.TryParse(words[2], out float value))
        {
            Engine.SetAxis(words[1], Math.Clamp(value, -1, 1));
        }
        else if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
        {
            Engine.Click(x, y);
            Engine.Frame();
        }
        else if (words.Length > 1 && words[0] == "button")
        {
            Button button = GameObject.Find(argument)?.GetComponent<Button>();
            if (button == null)
            {
                output.WriteLine("no active button " + argument);
            }
            else
            {
                button.onClick.Invoke();
            }
        }
        else if (line.Trim() == "show")
        {
            Show(output);
        }
        else
        {
            output.WriteLine("unknown command: " + line);
        }
    }

    static void Show(TextWriter output)
    {
        output.WriteLine($"scene {Engine.SceneName}, time {Time.time:F2}");
        foreach (GameObject gameObject in Engine.Objects.Where(g => g.transform.parent == null))
        {
            Show(gameObject, "", output);
        }
        foreach (string box in Engine.Boxes)
        {
            output.WriteLine("box: " + box);
        }
    }

    static void Show(GameObject gameObject, string indent, TextWriter output)
    {
        Transform transform = gameObject.transform;
        output.WriteLine($"{indent}{gameObject.name} [{gameObject.tag}] {(gameObject.activeInHierarchy ? "active" : "inactive")} at {transform.position} angles {transform.eulerAngles}");
        foreach (Component component in Engine.Components(gameObject).Where(c => c != transform))
        {
            // As the inspector: public and [SerializeField] fields of the plain types.
            var fields = component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && (f.FieldType.IsPrimitive || f.FieldType == typeof(string) || f.FieldType == typeof(Vector3)))
                .Select(f => f.Name + "=" + (f.GetValue(component) is string text ? "\"" + text + "\"" : f.GetValue(component)));
            string off = component is Behaviour behaviour && !behaviour.enabled ? " off" : "";
            output.WriteLine($"{indent}  {component.GetType().Name}{off}: {string.Join(", ", fields)}");
        }
        foreach (GameObject child in Engine.Children(gameObject))
        {
            Show(child, indent + "  ", output);
        }
    }
}
