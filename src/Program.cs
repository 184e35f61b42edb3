/*
 * Starts the viewer: turns on visual styles and runs the Main form, passing it the command-line
 * arguments.
 */
using System;
using System.Windows.Forms;
using ZedGraph;
using Microsoft.Win32;


namespace DvmCvsViewer
{
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new Main(args));
		}
	}
}
