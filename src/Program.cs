/* Serial Virtual Screen
 * 程序入口
 */

using System;
using System.Windows.Forms;
namespace SerialVirtualScreen
{
	internal sealed class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			// Called before any control is created so the form gets visual styles.
			Application.EnableVisualStyles();
			// Runs the message loop until the form closes.
			Application.Run(new MainForm());
		}
	}
}
