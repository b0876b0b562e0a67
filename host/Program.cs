// The start: plays the host's part of the Unity player. Registers the scenes, starts the game server stand-in,
// loads "Logo", runs frames and takes commands from standard input (wait, tap, press, release, key, type, drag).
using System;
using System.Globalization;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var server = new Server.GameServer();
            // The address from Start goes into GAME_SERVER before any scene loads, so the scenes'
            // network code can read it on its first frame.
            Environment.SetEnvironmentVariable("GAME_SERVER", server.Start());
            Scenes.Register();
            Player.LoadScene("Logo");
            string line;
            // The loop ends when the player asks to quit or input runs out, and the server is
            // stopped on both paths.
            while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                // Blank lines and "#" lines are skipped without an echo or a screen print.
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                if (!Run(line)) Console.WriteLine("unknown command: " + line);
                // The screen is printed after every echoed command, unknown ones included.
                Console.Write(ScreenText.Print());
            }
            server.Stop();
            return 0;
        }

        static bool Run(string line)
        {
            int space = line.IndexOf(' ');
            // Only the first space splits the line, so a path may hold spaces: "tap UI
            // Root/Camera/Panel_Shop/ButtonBack" gives verb "tap" and the whole path as arg.
            string verb = space < 0 ? line : line.Substring(0, space), arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "wait":
                    // The invariant culture reads "0.5" the same on any locale. Text that doesn't
                    // parse throws out of Run.
                    Player.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                    return true;
                case "tap":
                    UICamera.Tap(GameObject.Find(arg));
                    Player.Frame();
                    return true;
                case "press":
                case "release":
                    UICamera.Press(GameObject.Find(arg), verb == "press");
                    Player.Frame();
                    return true;
                case "key":
                    // The key must be spelled exactly as a KeyCode name, because this Enum.Parse
                    // overload is case-sensitive.
                    Player.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
                    Player.Frame();
                    return true;
                case "type":
                case "drag":
                    // The path, then the text typed into its field, or the dx and dy of a swipe on it.
                    string[] words = arg.Split(' ');
                    // This is the number of trailing words that are parameters rather than path.
                    // The check below needs at least one path word besides them.
                    int count = verb == "type" ? 1 : 2;
                    if (words.Length <= count) return false;
                    // "drag UI Root/Camera/Panel_List 0 -40" yields the path "UI
                    // Root/Camera/Panel_List" with dx 0 and dy -40. Typed text is only the last
                    // word, so it can't contain spaces.
                    GameObject go = GameObject.Find(string.Join(" ", words, 0, words.Length - count));
                    if (verb == "type")
                    {
                        UIInput field = go != null ? go.GetComponent<UIInput>() : null;
                        if (field != null) field.value = words[words.Length - 1];
                        else Console.WriteLine("no text field there");
                    }
                    else
                    {
                        // A swipe is a press, a drag and a release, in that order, followed by a
                        // single frame.
                        UICamera.Press(go, true);
                        UICamera.Drag(go, new Vector2(float.Parse(words[words.Length - 2], CultureInfo.InvariantCulture), float.Parse(words[words.Length - 1], CultureInfo.InvariantCulture)));
                        UICamera.Press(go, false);
                    }
                    Player.Frame();
                    return true;
            }
            return false;
        }
    }
}
