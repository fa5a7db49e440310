// The start of the game: it plays Unity's part. It loads scene "Splash", runs frames, and reads
// the player's taps and keys as typed commands, one a line, from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const int FramesAfterCommand = 5;
    const int DragFrames = 10;

    public static void Main()
    {
        SceneTable.Register();
        SceneManager.Loaded += name => Console.WriteLine("[scene] " + name);
        SceneManager.LoadScene("Splash");
        Engine.Step(FramesAfterCommand);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (line == "quit") break;
            string answer = Run(line);
            if (answer.Length > 0) Console.WriteLine(answer);
        }
    }

    /// <summary>Carries out one command, then lets a few frames pass; answers what happened.</summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string answer = "";
        switch (words[0])
        {
            case "tap":
                Button button = Active<Button>(words.ElementAtOrDefault(1)).FirstOrDefault(b => b.interactable);
                if (button == null) return "no active button " + words.ElementAtOrDefault(1);
                Engine.Guard(button.onClick.Invoke);
                break;
            case "type":
                InputField field = Active<InputField>(words.ElementAtOrDefault(1)).FirstOrDefault();
                if (field == null) return "no active input field " + words.ElementAtOrDefault(1);
                field.text = words.ElementAtOrDefault(2) ?? "";
                Engine.Guard(() => field.onEndEdit.Invoke(field.text));
                break;
            case "back":
                Input.Press(KeyCode.Escape);
                break;
            case "touch":
                Vector3 point = Point(words, 1);
                Input.MouseDown(point);
                Engine.Step(1);
                Input.MouseUp(point);
                break;
            case "drag":
                string[] coords = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (coords.Length < 5) return "drag X1 Y1 X2 Y2";
                Vector3 from = Point(coords, 1), to = Point(coords, 3);
                Input.MouseDown(from);
                for (int i = 1; i <= DragFrames; i++)
                {
                    Engine.Step(1);
                    Input.mousePosition = Vector3.Lerp(from, to, i / (float)DragFrames);
                }
                Input.MouseUp(to);
                break;
            case "step":
                Engine.Step(words.Length > 1 && int.TryParse(words[1], out int n) ? n : 60);
                return "time " + Time.time.ToString("F1") + " s";
            case "show":
                return Show();
            case "event":
                answer = RaiseEvent(words.ElementAtOrDefault(1), words.ElementAtOrDefault(2));
                if (answer != "") return answer;
                break;
            case "scene":
                if (!SceneManager.Has(words.ElementAtOrDefault(1))) return "no scene " + words.ElementAtOrDefault(1);
                SceneManager.LoadScene(words[1]);
                break;
            default:
                return "commands: tap NAME, type NAME TEXT, back, touch [X Y], drag X1 Y1 X2 Y2, step [N], show, event SCRIPT METHOD, scene NAME, quit";
        }
        Engine.Step(FramesAfterCommand);
        return answer;
    }

    /// <summary>The screen point in words[i], words[i + 1]; the screen's centre when they are not given.</summary>
    static Vector3 Point(string[] words, int i) =>
        words.Length > i + 1 && float.TryParse(words[i], out float x) && float.TryParse(words[i + 1], out float y)
            ? new Vector3(x, y, 0) : new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

    /// <summary>The active T on the active objects named NAME, or, for SCRIPT.FIELD, on the object that field of an active SCRIPT holds.</summary>
    static System.Collections.Generic.IEnumerable<T> Active<T>(string name) where T : Behaviour
    {
        string[] parts = (name ?? "").Split('.');
        var held = parts.Length != 2 ? null : UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.GetType().Name == parts[0])
            .Select(b => b.GetType().GetField(parts[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(b))
            .Select(v => (v as Component)?.gameObject ?? v as GameObject).ToList();
        return UnityEngine.Object.FindObjectsOfType<T>().Where(c => c.enabled && (held?.Contains(c.gameObject) ?? c.gameObject.name == name));
    }

    /// <summary>The active scene, then each active text that is not empty.</summary>
    public static string Show()
    {
        var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text.Length > 0)
            .Select(t => t.gameObject.name + ": " + t.text.Replace("\n", " / "));
        return string.Join(Environment.NewLine, new[] { "scene: " + SceneManager.GetActiveScene().name }.Concat(texts));
    }

    /// <summary>
    /// An event the scene wires in the editor (an animation clip's event, or a UI event trigger): the
    /// method of that name of the active script, of any access, as Unity calls a clip's event.
    /// </summary>
    static string RaiseEvent(string script, string method)
    {
        var target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == script && b.isActiveAndEnabled);
        if (target == null) return "no active script " + script;
        MethodInfo m = target.GetType().GetMethod(method ?? "", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
        if (m == null) return "no method " + script + "." + method;
        Engine.Guard(() => m.Invoke(target, null));
        return "";
    }
}
