// Starts the game in scene _menu and plays it by the commands on standard input (see README.md).
namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Host.Start(args.Length > 0 ? args[0] : "_menu");
			Host.Run(System.Console.In);
			return 0;
		}
	}
}
