/* Serial Virtual Screen
 * 主窗体测试：通过真实的 MainForm 操作，串口另一端为 stubs/ 中的开发板替身
 */

using System;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;
using Xunit;
namespace SerialVirtualScreen.Tests
{
	// 只有一个串口和一块开发板，所以全部测试放在这一个类中，按顺序执行
	public class MainFormTests : IDisposable
	{
		MainForm form = new MainForm();

		public MainFormTests()
		{
			form.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		T Find<T>(string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		string Status()
		{
			return Find<StatusStrip>("ssBottom").Items["tsslblPortInfo"].Text;
		}

		[Fact]
		public void StartListsPortsWithDefaultSettings()
		{
			string[] ports = SerialPort.GetPortNames();
			Array.Reverse(ports);
			ComboBox cmbPortName = Find<ComboBox>("cmbPortName");

			Assert.Equal(ports, cmbPortName.Items.Cast<string>());
			Assert.Equal("115200", Find<ComboBox>("cmbPortBaudRate").Text);
			Assert.Equal("None", Find<ComboBox>("cmbPortParity").Text);
			Assert.Equal("8bit", Find<ComboBox>("cmbPortDataBits").Text);
			Assert.Equal("1bit", Find<ComboBox>("cmbPortStopBits").Text);
			Assert.Equal(string.Format("共检测到{0}个串口设备！", ports.Length), Status());
		}
	}
}
