using System;

/// <summary>
/// Starts the game on the stand-in engine and reads commands, one a line, from standard input.
/// The first argument is the save folder (./save by default).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        ExampleHost host = new ExampleHost(args.Length > 0 ? args[0] : "save");
        Console.WriteLine(host.Status());

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;

            Console.WriteLine("> " + line.Trim());
            Console.WriteLine(host.Run(line));
        }
    }
}
