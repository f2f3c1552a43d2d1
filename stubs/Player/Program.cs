// Stand-in for the Unity player: builds the scene and plays the commands read from stdin.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
    public static void Main(string[] args) {
        Host.Reset();
        Host.Mobile = args.Contains("-mobile");
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("StateMachine").AddComponent<GameLogic.StateMachine>();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null) {
            var words = line.Trim().Split(new[] { ' ' }, 2);
            var rest = words.Length > 1 ? words[1].Trim() : "";
            var more = rest.Split(new[] { ' ' }, 2);
            switch (words[0]) {
                case "": break;
                case "quit": return;
                // Unlike the Unity player, which runs frames on its own, time here moves only when
                // a frames command asks for that many frames.
                case "frames": Host.Frames(int.Parse(rest)); break;
                case "click": Console.WriteLine((Host.Click(rest) ? "clicked " : "not clickable: ") + rest); break;
                case "hover": Host.Hover(rest); break;
                case "mouse": Host.Mouse(Float(more[0]), Float(more[1])); break;
                case "press": Host.Press(); break;
                case "release": Host.Release(); break;
                case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
                case "gui": Host.Gui(rest); break;
                case "field": Host.Field(more[0], more.Length > 1 ? more[1] : ""); break;
                case "screen": Console.WriteLine(Host.Screen()); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
    }

    private static float Float(string s) => float.Parse(s, CultureInfo.InvariantCulture);
}
