using System;

/// <summary>
/// Starts the game, then reads the commands from standard input until quit or its end.
/// Usage: dotnet run --project example [-- PREFSFILE] (default playerprefs.txt).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "playerprefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            try
            {
                if (!Host.Execute(line))
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
        Host.Execute("quit");
    }
}
