// Starts the game as the Unity player would and reads commands from standard input, one a line:
//   dotnet run --project host -- [--seed N] [--data DIR]
using System;
using System.IO;

namespace HeroStrikeHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            int seed = Environment.TickCount;
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HeroStrike");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
                else { Console.Error.WriteLine("usage: Host [--seed N] [--data DIR]"); return 2; }
            }
            var game = new Game(data, seed, Console.Out);
            string line;
            while ((line = Console.ReadLine()) != null)
                if (!game.Execute(line)) return 0;
            game.Execute("quit");
            return 0;
        }
    }
}
