// The example plays Unity's part: dotnet run --project example [-- SCENE] [--mobile] [--prefs FILE]
// then one command a line on standard input (see README).
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		string scene = "Menu", prefs = null;
		bool mobile = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--mobile") mobile = true;
			else if (args[i] == "--prefs") prefs = args[++i];
			else scene = args[i];
		}
		Host.Start(scene, mobile, prefs);
		string line;
		while ((line = Console.ReadLine()) != null && Host.Run(line, Console.Out)) { }
	}
}
