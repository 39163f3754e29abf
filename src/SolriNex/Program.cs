using System;
using System.Windows.Forms;

namespace SolriNex
{
	internal static class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.Run(new SolriNex());
		}
	}
}
