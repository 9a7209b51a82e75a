using System;
using System.Text;

static class Program
{
    /// <summary>dotnet run --project Player [-- FIRST_SCENE]; one command a line on standard input.</summary>
    static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        var player = new Player(Player.DefaultDataPath, Console.Out);
        player.Start(args.Length > 0 ? args[0] : GameV.start_Scene);
        string line;
        while (!player.ended && (line = Console.ReadLine()) != null) player.Run(line);
    }
}
