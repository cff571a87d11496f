// The host: what the Unity player does. It registers the scenes, loads Menu, then runs one command a
// line from standard input until its end or Quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Execute(line);
    }

    /// <summary>Sets the screen, registers the scenes and loads Menu, ready for the first command.</summary>
    public static void Start()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Screen.SetResolution(720, 1280, true);
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        // The load happens at the end of the first frame, the scene's Start calls in the second.
        Engine.Frames(2);
    }

    /// <summary>
    /// frames N · click NAME · type NAME TEXT · press X Y · move X Y · release · show
    /// </summary>
    public static void Execute(string line)
    {
        var words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "": break;
            case "frames": Engine.Frames(int.Parse(rest)); break;
            case "click":
                if (!Engine.Click(rest)) Console.WriteLine("no button to click: " + rest);
                break;
            case "type":
                var parts = rest.Split(' ', 2);
                if (!Engine.Type(parts[0], parts.Length > 1 ? parts[1] : "")) Console.WriteLine("no input field: " + parts[0]);
                break;
            case "press": Input.Press(Number(rest, 0), Number(rest, 1)); break;
            case "move": Input.Move(Number(rest, 0), Number(rest, 1)); break;
            case "release": Input.Release(); break;
            case "show": Console.Write(Show()); break;
            default: Console.WriteLine("commands: frames N, click NAME, type NAME TEXT, press X Y, move X Y, release, show"); break;
        }
    }

    static float Number(string text, int index) { return float.Parse(text.Split(' ', StringSplitOptions.RemoveEmptyEntries)[index], CultureInfo.InvariantCulture); }

    /// <summary>
    /// The host's screen: the scene's name, then object by object each active text, filled bar,
    /// picture (an enabled SpriteRenderer or Image that is not a bar), sound and shown particle system.
    /// </summary>
    public static string Show()
    {
        var output = new System.Text.StringBuilder(SceneManager.GetActiveScene().name + "\n");
        foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            string path = Path(g.transform), value = null;
            var image = g.GetComponent<Image>();
            if (g.GetComponent<Text>() is Text t && t.enabled) value = t.text + (t.color.a < 1 ? " (alpha " + Round(t.color.a) + ")" : "");
            else if (g.GetComponent<TextMesh>() is TextMesh m) value = m.text;
            else if (g.GetComponent<InputField>() is InputField f) value = f.text;
            else if (image != null && image.enabled && image.type == Image.Type.Filled) value = Round(image.fillAmount);
            if (value != null) output.Append(path + ": " + value.Replace("\n", "\\n") + "\n");
            var renderer = g.GetComponent<SpriteRenderer>();
            if (renderer != null && renderer.enabled) output.Append(path + Picture(g.transform, 1, renderer.sprite) + "\n");
            else if (image != null && image.enabled && image.type != Image.Type.Filled)
                output.Append(path + Picture(g.transform, image.color.a, image.sprite) + "\n");
            if (g.GetComponent<AudioSource>() is AudioSource s) output.Append(path + ": " + s.clip.name + "\n");
            if (g.GetComponent<ParticleSystem>() is ParticleSystem ps && ps.startSize > 0)
                output.Append(path + ": particles, size " + Round(ps.startSize) + "\n");
        }
        return output.ToString();
    }

    /// <summary>` at (x, y)`, then the scale, angle and alpha where they aren't 1, 0 and 1, and the sprite's name.</summary>
    static string Picture(Transform t, float alpha, Sprite sprite)
    {
        Vector3 p = t.position, s = t.localScale;
        float angle = t.eulerAngles.z;
        return " at (" + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + ")"
            + (s.x != 1 || s.y != 1 ? ", scale " + (s.x == s.y ? Round(s.x) : "(" + Round(s.x) + ", " + Round(s.y) + ")") : "")
            + (angle != 0 ? ", angle " + Round(angle) : "")
            + (alpha < 1 ? ", alpha " + Round(alpha) : "")
            + (sprite != null ? ", sprite " + sprite.name : "");
    }

    static string Round(float value) { return value.ToString("0.##"); }

    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
