// The example host: does Unity's part for this game. It loads a scene (Main_Menu_Scene, or the one
// named as the argument), then reads commands from standard input, a line each, until the input
// ends or the game quits. PlayerPrefs live in PlayerPrefs.txt in the working folder.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    const string Usage = "commands: click NAME | send NAME METHOD [ARG] | key KEYCODE SECONDS | wait SECONDS | show";

    static void Main(string[] args)
    {
        // Registers the three scene builders by name; this runs before Load, so the name Load gets
        // on the next line can be among them.
        Scenes.Register();
        Host.KeepPrefs(Path.GetFullPath("PlayerPrefs.txt"));
        Host.Load(args.Length > 0 ? args[0] : "Main_Menu_Scene");
        string line;
        // HasQuit is tested before reading, so no further line is taken after Application.Quit;
        // ReadLine gives null when input ends.
        while (!Host.HasQuit && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces give no empty words, and a blank line gives no words at all, which
            // the empty case below skips.
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (word.Length == 0 ? "" : word[0])
                {
                    case "":
                        break;
                    case "click":
                        if (!Host.Click(word[1]))
                            Console.WriteLine(word[1] + " can't be clicked: no active, interactable button of that name");
                        break;
                    case "send":
                        // The method gets Argument's value, which is null when the line has only
                        // three words.
                        if (!Host.Send(word[1], word[2], Argument(word)))
                            Console.WriteLine(word[2] + " has no receiver on an active object named " + word[1]);
                        break;
                    case "key":
                        // Only the names of KeyCode's three members parse, as in "key LeftArrow
                        // 0.5"; any other name throws ArgumentException and prints the usage.
                        Host.Hold(Enum.Parse<KeyCode>(word[1]), Seconds(word[2]));
                        break;
                    case "wait":
                        Host.Run(Seconds(word[1]));
                        break;
                    case "show":
                        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
                            Show(root, "");
                        break;
                    default:
                        Console.WriteLine(Usage);
                        break;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
            {
                // Reached on a missing word (such as "click" alone), an unparsable number or an
                // unknown key name; any other exception is not caught here and ends Main.
                Console.WriteLine(Usage);
            }
        }
    }

    /// <summary>
    /// "send Menu Play 12" gives the int 12, "send Menu Play easy" the string "easy", and three
    /// words give null; words after the fourth are ignored.
    /// </summary>
    static object Argument(string[] word)
    {
        int number;
        if (word.Length < 4)
            return null;
        return int.TryParse(word[3], out number) ? number : word[3];
    }

    static float Seconds(string word)
    {
        // The invariant culture makes the decimal point a dot whatever the machine's locale, so
        // "wait 0.5" reads the same everywhere.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static string Number(float value)
    {
        // At most two decimals, with trailing zeros dropped: 0.5 prints as 0.5, 1 as 1, and 0.333
        // as 0.33.
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }

    /// <summary>Prints an active object, with what a player would see of it, and its active children beneath.</summary>
    static void Show(GameObject go, string indent)
    {
        // Returning before the children are visited hides an inactive object's whole subtree.
        if (!go.activeSelf)
            return;
        string line = indent + go.name;
        Transform t = go.transform;
        // The Vector3 comparison is approximate, so offsets under 1e-5 print nothing.
        if (t.localPosition != Vector3.zero)
            line += " position " + t.localPosition;
        if (t.localScale != Vector3.one)
            line += " scale " + t.localScale;
        Text text = go.GetComponent<Text>();
        if (text != null)
            line += " text \"" + text.text + "\"";
        Slider slider = go.GetComponent<Slider>();
        if (slider != null)
            line += " value " + Number(slider.value);
        Image image = go.GetComponent<Image>();
        if (image != null && image.sprite != null)
            line += " sprite " + image.sprite.name;
        if (image != null && image.fillAmount != 1)
            line += " fill " + Number(image.fillAmount);
        if (image != null && image.color.a != 1)
            line += " alpha " + Number(image.color.a);
        Button button = go.GetComponent<Button>();
        if (button != null && !button.interactable)
            line += " (not interactable)";
        MeshRenderer renderer = go.GetComponent<MeshRenderer>();
        if (renderer != null)
            line += " texture offset " + renderer.materials[0].mainTextureOffset;
        Console.WriteLine(line);
        // Each level adds two spaces of indent.
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i).gameObject, indent + "  ");
    }
}
