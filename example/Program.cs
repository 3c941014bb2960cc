using System;

// dotnet run --project example -- [SCENE] [BUILD] < session.txt
static class Program
{
	static void Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "BowlingoArcade";
		var build = args.Length > 1 ? (enumerados.SelectControlType)Enum.Parse(typeof(enumerados.SelectControlType), args[1]) : enumerados.SelectControlType.keyboard;
		var runner = new Runner(scene, build, Console.Out);
		runner.Run(Console.In);
		// the input ends as the player's window closes: the game quits, as its EXIT GAME does
		if (!runner.Quit) UnityEngine.Application.Quit();
	}
}
