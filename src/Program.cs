/*
 * Runs the main game window's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace счет2
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new FormScet());
		}
	}
}
