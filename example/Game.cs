using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The typed lines: what a player's fingers, the back key and the phone's Java side give the game.
public static class Game
{
    public static void Run(string line)
    {
        string[] word = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        switch (word[0])
        {
            case "wait": Host.Wait(Number(word[1])); break;
            case "tap": Tap(word[1]); break;
            case "touch": Touch(new Vector3(Number(word[1]), Number(word[2]), 0)); break;
            case "back": Host.KeyDown(KeyCode.Escape); Host.KeyUp(KeyCode.Escape); break;
            case "send": Send(word); break;
            case "pause": Host.ApplicationPause(true); break;
            case "resume": Host.ApplicationPause(false); break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Touch(Vector3 point)
    {
        Host.TouchDown(point);
        Host.TouchUp(point);
    }

    // A touch on the middle of the object's collider.
    static void Tap(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target == null) { Console.WriteLine("no active object " + name); return; }
        Vector3 point = target.transform.position;
        BoxCollider box = target.GetComponent<BoxCollider>();
        if (box != null) point += box.center;
        BoxCollider2D box2D = target.GetComponent<BoxCollider2D>();
        if (box2D != null) point += new Vector3(box2D.offset.x, box2D.offset.y, 0);
        Touch(point);
    }

    // As UnitySendMessage from Java, an animation event or a UI button's OnClick.
    static void Send(string[] word)
    {
        // A UI button's OnClick may also switch an object of the scene on or off, active or not.
        if (word[2] == "SetActive") { Host.Objects().Find(o => o.name == word[1])?.SetActive(bool.Parse(word[3])); return; }
        GameObject target = GameObject.Find(word[1]);
        if (target == null) { Console.WriteLine("no active object " + word[1]); return; }
        if (word.Length > 3) target.SendMessage(word[2], Argument(target, word[2], word[3]));
        else target.SendMessage(word[2]);
    }

    // As a UI button's OnClick gives it, the text arrives as the receiver's parameter: a number, a bool or an enum.
    static object Argument(GameObject target, string method, string text)
    {
        foreach (Type type in typeof(Komunikacija).Assembly.GetTypes().Where(typeof(MonoBehaviour).IsAssignableFrom))
        {
            MethodInfo receiver = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == 1);
            if (receiver == null || typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(target, null) == null) continue;
            Type wanted = receiver.GetParameters()[0].ParameterType;
            return wanted.IsEnum ? Enum.Parse(wanted, text) : Convert.ChangeType(text, wanted, CultureInfo.InvariantCulture);
        }
        return text;
    }

    static void Show()
    {
        foreach (GameObject shown in Host.Objects())
        {
            if (!shown.activeInHierarchy) continue;
            Text text = shown.GetComponent<Text>();
            TextMesh mesh = shown.GetComponent<TextMesh>();
            if (text != null) Console.WriteLine(shown.name + ": " + text.text);
            else if (mesh != null) Console.WriteLine(shown.name + ": " + mesh.text);
        }
    }
}
