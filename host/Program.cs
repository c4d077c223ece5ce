// The start: builds the home scene, runs the engine's frame loop on the stand-in's clock and reads
// commands from standard input, one a line (see README). PlayerPrefs are saved at the end.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

HomeScene.Build();
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    Console.WriteLine("> " + line);
    if (words[0] == "quit")
        break;
    else if (words[0] == "tap" && words.Length >= 3)
        Tap(words[1], words[2], words.Skip(3).ToArray());
    else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        StandIn.Run(seconds);
    else if (words[0] == "lang" && words.Length == 2 && (words[1] == "ko" || words[1] == "en"))
        LanguageContainer.ChangeLanguage(words[1] == "ko" ? E_Language.Korea : E_Language.English);
    else if (words[0] == "show")
        Show();
    else
        Console.WriteLine("unknown command: " + line);
}
StandIn.Unload();
PlayerPrefs.Save();

// A button's click: calls that public method of a component on the object, the argument
// converted to the parameter's type. The engine logs a script's exception and goes on; so does this.
static void Tap(string _object, string _method, string[] _args)
{
    if (!HomeScene.Objects.TryGetValue(_object, out GameObject gameObject))
    {
        Console.WriteLine("no object named " + _object);
        return;
    }
    if (gameObject.GetComponent<Button>() is { interactable: false })
    {
        Console.WriteLine(_object + " is not interactable");
        return;
    }
    var (component, method) = gameObject.GetComponents<MonoBehaviour>()
        .SelectMany(c => c.GetType().GetMethods().Where(m => m.Name == _method && m.GetParameters().Length == _args.Length).Select(m => (c, m)))
        .FirstOrDefault();
    if (method == null)
    {
        Console.WriteLine($"{_object} has no method {_method} taking {_args.Length} argument(s)");
        return;
    }
    try
    {
        object[] values = method.GetParameters().Zip(_args, (p, a) =>
            p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, a) : Convert.ChangeType(a, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        method.Invoke(component, values);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
    }
}

// Every active object that shows something: texts, pictures and colours, buttons that are off,
// scrollbars, animator parameters, particles; then the hit windows, shells, tickets and scene.
static void Show()
{
    foreach (GameObject gameObject in HomeScene.Objects.Values.Where(o => o.activeInHierarchy))
    {
        List<string> shown = new List<string>();
        if (gameObject.GetComponent<Text>() is Text text)
            shown.Add($"\"{text.text}\"" + (text.color.a == 0 ? " (clear)" : ""));
        if (gameObject.GetComponent<Image>() is Image image && (image.sprite != null || !image.color.Equals(Color.white)))
            shown.Add($"[{image.sprite?.name}]" + (image.color.Equals(Color.white) ? "" : " " + image.color)
            + (image.rectTransform.rect.width > 0 ? " width " + image.rectTransform.rect.width : ""));
        if (gameObject.GetComponent<Selectable>() is { interactable: false })
            shown.Add("(not interactable)");
        if (gameObject.GetComponent<Scrollbar>() is Scrollbar scrollbar)
            shown.Add("value " + scrollbar.value.ToString("F3", CultureInfo.InvariantCulture));
        if (gameObject.GetComponent<Animator>() is Animator animator && animator.ToString() != "")
            shown.Add(animator.ToString());
        if (gameObject.GetComponent<ParticleSystem>() is { isPlaying: true })
            shown.Add("(particles playing)");
        if (shown.Count > 0)
            Console.WriteLine(gameObject.name + ": " + string.Join(" ", shown));
    }
    foreach (RhytymGameNodeIndex index in HomeScene.NodeIndexes)
        Console.WriteLine($"{index.RhytymGameNote.name} hit range: perfect {index.Range[0].x:F3}..{index.Range[0].y:F3}, good {index.Range[1].x:F3}..{index.Range[1].y:F3}");
    Console.WriteLine($"shells {MoneyData.Pear}, tickets {TicketData.Instance.Ticket}, long note held {RhythmGameLongNote.IsPlay}, scene {SceneManager.GetActiveScene().name}");
}
