// Stand-in for the iRobi asset's Configs: only the member that the game's code uses.
namespace iRobi
{
	public static class Configs
	{
		public static bool saveAble;
	}
}
