// Stand-in for the obfuscator's string table. It decodes nothing and holds none of the strings:
// each offset gives a neutral token that names it, such as "#96". Where SolriNex passes the string
// to string.Format, the token is followed by as many format items so the values still show.
namespace btFy13pd5uf4WC4h18
{
	internal static class kgbOBx7BanbFa22Hp9
	{
		internal static string ol99ukmDA(int offset)
		{
			switch (offset)
			{
			case 488:
			case 574:
				return "#" + offset + " {0}";
			case 612:
			case 868:
				return "#" + offset + " {0} {1}";
			case 632:
				return "#" + offset + " {0} {1} {2}";
			default:
				return "#" + offset;
			}
		}
	}
}
