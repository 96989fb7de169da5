using System;
using System.Globalization;

/// <summary>
/// Starts the game and reads the player's commands, one a line:
/// run SECONDS, drag PIXELS, click NAME, screen, quit.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scene scene = Scene.Launch(Environment.TickCount);
        Console.WriteLine("Commands: run SECONDS | drag PIXELS | click NAME | screen | quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            float number;
            switch (words[0])
            {
                case "run":
                    if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number >= 0)
                    {
                        scene.Run(number);
                        Console.WriteLine("ran " + argument + " s");
                    }
                    else
                    {
                        Console.WriteLine("usage: run SECONDS");
                    }
                    break;
                case "drag":
                    if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    {
                        scene.Drag(number);
                        Console.WriteLine("dragged " + argument + " px");
                    }
                    else
                    {
                        Console.WriteLine("usage: drag PIXELS");
                    }
                    break;
                case "click":
                    Console.WriteLine(scene.Click(argument) ? "clicked " + argument : "no active button named '" + argument + "'");
                    break;
                case "screen":
                    Console.Write(scene.Screen());
                    break;
                case "quit":
                    return;
                default:
                    Console.WriteLine("unknown command; try: run SECONDS | drag PIXELS | click NAME | screen | quit");
                    break;
            }
        }
    }
}
