// The engine's part: loads the scene, then runs one typed command a line, "wait SECONDS" or
// "OBJECT METHOD [ARG]" (sent as a button, trigger or collision would), and after each prints what a
// player sees and hears.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Clear first so the object list is empty and the clock starts at time 0 with timeScale 1 before
// the scene is built.
Engine.Clear();
GameScene.Load();
string line;
while ((line = Console.ReadLine()) != null) {
    // RemoveEmptyEntries keeps runs of spaces from making empty words, and a blank line is skipped
    // below.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) {
        continue;
    }
    try {
        if (words[0] == "wait") {
            // A "wait" with no number fails on words[1]; the catch below prints that error. The
            // invariant culture makes "0.5" parse the same everywhere.
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        } else if (GameObject.Find(words[0]) == null) {
            Console.WriteLine("No shown object is named " + words[0]);
        } else {
            GameObject.Find(words[0]).SendMessage(words[1], words.Length > 2 ? Parse(words[2]) : null);
        }
    } catch (Exception e) {
        // The engine calls scripts by reflection, which wraps their exceptions, so the inner one
        // carries the script's own message.
        Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
    }
    Show();
}

// Tries int, then float, then bool, else keeps the text: "3" gives int 3, "2.5" gives float 2.5,
// "true" gives bool. SendMessage then converts the value to the parameter's type.
static object Parse(string word) {
    int i;
    float f;
    bool b;
    if (int.TryParse(word, out i)) {
        return i;
    }
    if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) {
        return f;
    }
    if (bool.TryParse(word, out b)) {
        return b;
    }
    return word;
}

// Lists only active objects. Panels are picked by the "Panel" name prefix, and an Animator with no
// state and no true bool prints empty and is left out.
static void Show() {
    Console.WriteLine("  panels: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name).Where(n => n.StartsWith("Panel"))));
    Console.WriteLine("  texts: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.gameObject.name + " \"" + t.text + "\"")));
    Console.WriteLine("  sounds: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<AudioSource>().SelectMany(s => s.sounding.Select(c => s.gameObject.name + " " + c.name))));
    Console.WriteLine("  animations: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Animation>().SelectMany(a => a.Cast<AnimationState>().Where(s => s.enabled).Select(s => a.gameObject.name + " " + s.name + " x" + s.speed))));
    Console.WriteLine("  animators: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Animator>().Where(a => a.ToString() != "").Select(a => a.gameObject.name + " " + a)));
    Console.WriteLine("  timeScale: " + Time.timeScale);
}
