// The example host: plays Unity's part for the game. It loads the scene named on the command line
// (Historia by default), reads commands from standard input, one a line, and after each prints what
// a player sees and hears.
using System;
using System.Linq;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

// Each input line is split on spaces and dispatched on its first word. A recognised command is
// followed by a description of the scene. A blank line prints nothing. An unknown command, or a
// known one with the wrong word count, prints the usage line and no description.
Scenes.Load(args.Length > 0 ? args[0] : "Historia");
string line;
while ((line = Console.ReadLine()) != null)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (w.FirstOrDefault())
    {
        // Engine.Run rounds seconds to whole frames of 0.02 s, so "wait 1" runs 50 frames;
        // float.Parse throws on a word that is not a number.
        case "wait" when w.Length == 2: Engine.Run(float.Parse(w[1])); break;
        // Input keeps a click or a key only until the end of the next frame, so exactly one frame
        // sees it.
        case "click" when w.Length == 3: Input.Click(float.Parse(w[1]), float.Parse(w[2])); Engine.Frame(); break;
        case "key" when w.Length == 2: Input.Press(w[1]); Engine.Frame(); break;
        case "send" when w.Length == 3:
            var target = GameObject.Find(w[1]);
            if (target == null) Console.WriteLine("no object " + w[1]);
            else target.SendMessage(w[2]);
            Engine.Frame();
            break;
        case null: continue;
        default: Console.WriteLine("commands: wait S | click X Y | key K | send NAME MESSAGE"); continue;
    }
    Console.Write(Describe());
}

static string Describe()
{
    var s = new StringBuilder($"{Scenes.Current} t={Time.time:0.00}\n");
    foreach (var o in Engine.Objects)
    {
        s.Append($"  {o.name} {o.transform.position}");
        if (o.transform.eulerAngles.magnitude > 0) s.Append($" turned {o.transform.eulerAngles}");
        if (o.GetComponent<Text>() is Text text) s.Append($" text \"{text.text}\"");
        if (o.GetComponent<Image>() != null) s.Append($" bar {o.transform.localScale.x:0.00}");
        if (o.GetComponent<Animator>() is Animator animator) s.Append($" animation \"{animator.state}\"");
        // A LineRenderer is also a Renderer, so a laser that is off adds nothing and the material
        // branch is skipped.
        if (o.GetComponent<LineRenderer>() is LineRenderer laser) s.Append(laser.enabled ? $" laser {laser.GetPosition(0)} to {laser.GetPosition(1)}" : "");
        else if (o.GetComponent<Renderer>() is Renderer renderer) s.Append($" material {renderer.material?.name}");
        if (o.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying) s.Append($" playing {audio.clip?.name}{(audio.loop ? " in a loop" : "")}");
        // Ads are found through the public fields of each script, and only an ad whose Shown is
        // true is listed.
        foreach (var m in o.GetComponents<MonoBehaviour>())
            foreach (var f in m.GetType().GetFields())
                if (f.GetValue(m) is Ad ad && ad.Shown) s.Append(ad is BannerView banner ? $" banner shown at {banner.position}" : " full-screen ad shown");
        s.Append('\n');
    }
    // Sounds are counted by clip name, so three plays of one clip show as "name x3"; clearing the
    // list makes each report cover only the command just run.
    s.Append("  sounds: " + string.Join(", ", AudioSource.played.GroupBy(c => c.name).Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key)) + "\n");
    AudioSource.played.Clear();
    return s.ToString();
}
