/* Serial Virtual Screen
 * 主窗体测试：通过真实的 MainForm 操作，串口另一端为 stubs/ 中的开发板替身
 */

using System;
using System.IO;
using System.Text;
using System.Linq;
using System.IO.Ports;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
namespace SerialVirtualScreen.Tests
{
	// 只有一个串口和一块开发板，所以全部测试放在这一个类中，按顺序执行
	public class MainFormTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance of this class for each test, so each test gets its own form,
		/// which the constructor shows and Dispose releases.
		/// </summary>
		MainForm form = new MainForm();

		public MainFormTests()
		{
			form.Show();
			// Handles the queued window messages from Show, so the form has finished starting up
			// before the test body runs.
			Application.DoEvents();
		}

		public void Dispose()
		{
			// 显示串口用按钮关闭，下一个测试的窗体不会认为它原先是打开的
			if (Find<Button>("btnOpenSerial").Text == "CLOSE") Click("btnOpenSerial");
			form.Dispose();
		}

		T Find<T>(string name) where T : Control
		{
			// Searches nested containers too. It throws if no control has the name or if the
			// control is not a T.
			return (T)form.Controls.Find(name, true)[0];
		}

		string Status()
		{
			return Find<StatusStrip>("ssBottom").Items["tsslblPortInfo"].Text;
		}

		void Click(string name)
		{
			Find<Button>(name).PerformClick();
		}

		// 处理窗口消息直到条件成立，最多等待 ms 毫秒
		bool WaitFor(Func<bool> condition, int ms)
		{
			// Checks the condition before the deadline, so a condition that already holds returns
			// true at once without pumping messages.
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!condition())
			{
				if (DateTime.Now > end) return false;
				// Pumping messages here lets the form's handlers run on this thread while the test
				// waits.
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		// 清空 LCD，等开发板的屏幕重新显示到 LCD 上，最多等待 ms 毫秒
		TextBox WaitForScreen(int ms)
		{
			TextBox txtLCD = Find<TextBox>("txtLCD");
			// Clearing first means text left from an earlier frame cannot satisfy the wait.
			txtLCD.Text = "";
			Assert.True(WaitFor(() => txtLCD.Text.Contains("示例开发板"), ms));
			return txtLCD;
		}

		TextBox OpenAndWaitForScreen()
		{
			Click("btnOpenSerial");
			// 2500 ms covers more than two of the board's one-second screen frames.
			return WaitForScreen(2500);
		}

		object Invoke(string method, params object[] args)
		{
			// Reaches the form's private instance methods. A name that is not found makes
			// GetMethod return null, and the call then throws.
			return typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}

		// RESET 按两次，开发板重新启动（离开 bootloader），屏幕回到 LCD 上
		void ResetBoard()
		{
			Click("btnReset");
			Assert.Equal(Color.Red, Find<Button>("btnReset").ForeColor);
			Click("btnReset");
			WaitForScreen(2500);
		}

		// 600 字节的程序；hex 文件：扩展地址记录 04，每条 16 字节的数据记录，启动地址记录 05，结束记录
		static byte[] Program = Enumerable.Range(0, 600).Select(i => (byte)(i * 7 + 1)).ToArray();

		static string Record(int address, int type, params byte[] data)
		{
			StringBuilder line = new StringBuilder();
			// The checksum is the two's complement of the low byte of count, both address bytes,
			// type and data. For Record(0, 1) the sum is 1, which gives ":00000001FF".
			int sum = data.Length + (address >> 8) + (address & 0xFF) + type;
			line.AppendFormat(":{0:X2}{1:X4}{2:X2}", data.Length, address, type);
			foreach (byte b in data)
			{
				line.AppendFormat("{0:X2}", b);
				sum += b;
			}
			return line.AppendFormat("{0:X2}", -sum & 0xFF).ToString();
		}

		static string WriteFile(string extension, byte[] bytes)
		{
			// A GUID name keeps each temporary file apart; callers delete it.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
			File.WriteAllBytes(path, bytes);
			return path;
		}

		// data 放在 flash 的 start 处：每 64K 一条扩展地址记录 04
		static byte[] Hex(string lineEnd, int start, byte[] data)
		{
			StringBuilder hex = new StringBuilder();
			for (int i = 0; i < data.Length; i += 16)
			{
				int address = start + i;
				// Writes an 04 record first and again where an address starts a new 64K block. An
				// address lands exactly on that boundary only if start is a multiple of 16, which
				// holds for both callers. For start 0x30100 the record holds 08 03, so the program
				// begins at 0x08030100.
				if (i == 0 || (address & 0xFFFF) == 0)
					hex.Append(Record(0, 4, 0x08, (byte)(address >> 16)) + lineEnd);
				// The last record may be short: 600 bytes give 37 full records and one of 8 bytes.
				hex.Append(Record(address & 0xFFFF, 0, Enumerable.Range(i, Math.Min(16, data.Length - i)).Select(k => data[k]).ToArray()) + lineEnd);
			}
			hex.Append(Record(0, 5, 0x08, 0x00, 0x00, 0x00) + lineEnd);
			return Encoding.ASCII.GetBytes(hex.Append(Record(0, 1) + lineEnd).ToString());
		}

		[DllImport("libc")]
		static extern int kill(int pid, int sig);

		[DllImport("libc")]
		static extern int symlink(string target, string linkPath);

		// 暂停（SIGSTOP）或继续（SIGCONT）开发板替身：暂停时它对发来的字节不作任何回答
		static void PauseBoard(bool pause)
		{
			// Finds the board stub by its executable path, which sits next to the $BOARD_FLASH
			// file.
			string board = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("BOARD_FLASH")), "board");
			foreach (string dir in Directory.GetDirectories("/proc"))
			{
				try
				{
					// Entries in /proc that are not processes, or processes that end while being
					// read, throw; they are skipped.
					if (File.ReadAllText(dir + "/cmdline").Contains(board))
						kill(int.Parse(Path.GetFileName(dir)), pause ? 19 : 18);
				}
				catch (Exception)
				{
				}
			}
		}

		// 按下按钮，其间弹出的对话框（MessageBox）都关掉，返回关掉的个数
		int ClickAndCloseDialogs(string name)
		{
			int closed = 0;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			// Ticks still arrive while a modal dialog runs its own message loop, so dialogs close
			// during Click. The count depends on each dialog appearing in Application.OpenForms.
			timer.Tick += delegate
			{
				// Takes a snapshot with ToArray because Close changes OpenForms during the loop.
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
				{
					dialog.Close();
					closed++;
				}
			};
			timer.Start();
			Click(name);
			timer.Dispose();
			return closed;
		}

		object Field(string name)
		{
			return typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		// 模拟“文件...”选中文件
		void ChooseFile(string fileName)
		{
			typeof(MainForm).GetField("FileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, fileName);
		}

		// 选中文件，按 ISP下载，返回开发板 flash 中的内容
		byte[] Flash(string fileName)
		{
			string boardFlash = Environment.GetEnvironmentVariable("BOARD_FLASH");
			// The board stub rewrites this file on each write, so deleting it first means the file
			// read afterwards holds only this download. If nothing was written, ReadAllBytes
			// throws.
			File.Delete(boardFlash);
			ChooseFile(fileName);
			Click("ispDownLoad");
			File.Delete(fileName);
			// The log ending with "编程结束" marks a finished download.
			Assert.EndsWith("编程结束", Find<TextBox>("txtLog").Text);
			return File.ReadAllBytes(boardFlash);
		}

		[Fact]
		public void StartListsPortsWithDefaultSettings()
		{
			string[] ports = SerialPort.GetPortNames();
			// The form lists ports in the reverse of the GetPortNames order.
			Array.Reverse(ports);
			ComboBox cmbPortName = Find<ComboBox>("cmbPortName");

			Assert.Equal(ports, cmbPortName.Items.Cast<string>());
			Assert.Equal("115200", Find<ComboBox>("cmbPortBaudRate").Text);
			Assert.Equal("None", Find<ComboBox>("cmbPortParity").Text);
			Assert.Equal("8bit", Find<ComboBox>("cmbPortDataBits").Text);
			Assert.Equal("1bit", Find<ComboBox>("cmbPortStopBits").Text);
			Assert.Equal(string.Format("共检测到{0}个串口设备！", ports.Length), Status());
		}

		[Fact]
		public void OpenShowsBoardScreenAndCloseTurnsBack()
		{
			string port = Find<ComboBox>("cmbPortName").Text;
			string[] boxes = { "cmbPortName", "cmbPortBaudRate", "cmbPortParity", "cmbPortDataBits", "cmbPortStopBits" };
			TextBox txtLCD = OpenAndWaitForScreen();

			Assert.Equal("CLOSE", Find<Button>("btnOpenSerial").Text);
			Assert.All(boxes, name => Assert.False(Find<ComboBox>(name).Enabled));
			Assert.Equal(port + "串口设备打开成功！", Status());
			Assert.Contains(txtLCD.Text, Find<TextBox>("txtLog").Text);

			Click("btnOpenSerial");
			Assert.Equal("OPEN", Find<Button>("btnOpenSerial").Text);
			Assert.All(boxes, name => Assert.True(Find<ComboBox>(name).Enabled));
			Assert.Equal(port + "串口设备关闭成功！", Status());
		}

		[Fact]
		public void KeysSendShortAndLongPresses()
		{
			TextBox txtLCD = OpenAndWaitForScreen();
			Click("btnKey3");
			Assert.True(WaitFor(() => txtLCD.Text.Contains("KEY3 短按"), 2000));

			// The board stub shows 长按 only for bytes 0x30 to 0x37, so the check below confirms
			// that a shifted key sends its long-press byte.
			Invoke("MainForm_KeyDown", form, new KeyEventArgs(Keys.ShiftKey));
			for (int i = 0; i < 8; i++) Assert.Equal(Color.Red, Find<Button>("btnKey" + i).ForeColor);
			Click("btnKey5");
			Assert.True(WaitFor(() => txtLCD.Text.Contains("KEY5 长按"), 2000));

			Invoke("MainForm_KeyUp", form, new KeyEventArgs(Keys.ShiftKey));
			for (int i = 0; i < 8; i++) Assert.Equal(Color.Black, Find<Button>("btnKey" + i).ForeColor);
		}

		[Fact]
		public void ResetHoldsAndReleasesBoard()
		{
			TextBox txtLCD = OpenAndWaitForScreen();
			Button btnReset = Find<Button>("btnReset");

			btnReset.PerformClick();
			Assert.Equal(Color.Red, btnReset.ForeColor);
			// The condition never holds, so this just pumps messages for 200 ms.
			WaitFor(() => false, 200);		//先收完复位前已发出的帧
			txtLCD.Text = "";
			// 1500 ms is longer than the board's one-second screen period, so a running board
			// would have sent a frame by then.
			Assert.False(WaitFor(() => txtLCD.Text != "", 1500));

			btnReset.PerformClick();
			Assert.Equal(Color.Black, btnReset.ForeColor);
			WaitForScreen(2000);
		}

		[Fact]
		public void ClearEmptiesLog()
		{
			Click("btnClear");
			Assert.Equal("", Find<TextBox>("txtLog").Text);
		}

		[Fact]
		public void PortShowsOnlyWholeFrames()
		{
			TextBox txtLCD = Find<TextBox>("txtLCD");
			TextBox txtLog = Find<TextBox>("txtLog");
			Click("btnOpenSerial");
			// ScreenBuff is static and can hold a partial frame from before, so it is cleared.
			MainForm.ScreenBuff.Clear();
			txtLCD.Text = "";

			// 帧分两次到达，0x03 到达后才显示；0x02 之前的字符丢弃
			form.Port("noise\u0002AB");
			Assert.Equal("", txtLCD.Text);
			form.Port("C\u0003");
			Assert.Equal("ABC", txtLCD.Text);
			Assert.EndsWith("ABC\r\n", txtLog.Text);

			// 日志超过 10000 个字符时先清空，再加入下一帧
			txtLog.Text = new string('x', 10001);
			form.Port("\u0002D\u0003");
			Assert.Equal("D\r\n", txtLog.Text);
		}

		[Fact]
		public void SubCtrlMainEnablesAllControls()
		{
			string[] names = { "btnKey0", "btnKey1", "btnKey2", "btnKey3", "btnKey4", "btnKey5", "btnKey6", "btnKey7",
				"cmbPortName", "cmbPortBaudRate", "cmbPortParity", "cmbPortDataBits", "cmbPortStopBits",
				"btnOpenSerial", "btnClear", "btnReset", "ispDownLoad" };
			foreach (string name in names) Find<Control>(name).Enabled = false;

			form.subCtrlMain(0);
			Assert.All(names, name => Assert.True(Find<Control>(name).Enabled));
		}

		[Fact]
		public void IspDownloadFlashesHexAndBinFiles()
		{
			// The board stub saves flash only up to the end of its highest write. So 768 bytes,
			// the 600 program bytes followed by 0xFF, means the last write ended at 768.
			byte[] image = Program.Concat(Enumerable.Repeat((byte)0xFF, 768 - 600)).ToArray();

			// 显示串口打开时下载 hex 文件，结束后重新打开显示串口
			OpenAndWaitForScreen();
			Assert.Equal(image, Flash(WriteFile(".hex", Hex("\r\n", 0, Program))));
			ResetBoard();

			// 显示串口关闭时下载 bin 文件
			Click("btnOpenSerial");
			Assert.Equal(image, Flash(WriteFile(".bin", Program)));
			Click("btnOpenSerial");
			ResetBoard();
		}

		[Fact]
		public void OpenAndIspDownloadUseTheSelectedPort()
		{
			ComboBox cmbPortName = Find<ComboBox>("cmbPortName");
			// The board's port now has two names.
			symlink(cmbPortName.Text, "/dev/ttyUSB9");		//开发板的串口多一个名字，列表中就有两个串口
			try
			{
				string[] ports = SerialPort.GetPortNames();
				Array.Reverse(ports);
				cmbPortName.Items.Clear();
				cmbPortName.Items.AddRange(ports);
				// The list is reversed, so the last item is the first name that GetPortNames
				// returned.
				cmbPortName.SelectedIndex = ports.Length - 1;
				string port = cmbPortName.Text;

				Flash(WriteFile(".bin", Program));
				// serialPort2 is the port used for the download, and it must carry the selected
				// name.
				Assert.Equal(port, ((SerialPort)Field("serialPort2")).PortName);
				Click("btnOpenSerial");
				Assert.Equal(port + "串口设备打开成功！", Status());
				ResetBoard();
			}
			finally
			{
				// Deleting the link leaves its target in place.
				File.Delete("/dev/ttyUSB9");
			}
		}

		[Fact]
		public void IspDownloadFailuresGiveBackTheControls()
		{
			// 没有选择文件：提示后打开按钮仍可用
			Assert.Equal(1, ClickAndCloseDialogs("ispDownLoad"));
			Assert.True(Find<Button>("btnOpenSerial").Enabled);

			// 开发板不回答同步字节：读超时后放弃，关闭 bootloader 的串口，重新打开显示串口
			OpenAndWaitForScreen();
			string fileName = WriteFile(".bin", Program);
			ChooseFile(fileName);
			// While paused, the board stub never answers the sync byte.
			PauseBoard(true);
			try
			{
				Assert.Equal(1, ClickAndCloseDialogs("ispDownLoad"));
			}
			finally
			{
				PauseBoard(false);
				File.Delete(fileName);
			}
			Assert.EndsWith("未能进入 Bootloader！", Find<TextBox>("txtLog").Text);
			Assert.False(((SerialPort)Field("serialPort2")).IsOpen);
			Assert.True(Find<Button>("btnOpenSerial").Enabled);
			ResetBoard();
		}

		[Fact]
		public void HexToBinPlacesEachRecordAtItsFlashAddress()
		{
			// 行尾只有换行的文件和回车换行的一样
			string crlf = WriteFile(".hex", Hex("\r\n", 0, Program));
			string lf = WriteFile(".hex", Hex("\n", 0, Program));
			// Converted files start at the first record's address with no padding, so both line
			// endings must give the program bytes exactly.
			Assert.Equal(Program, (byte[])Invoke("hextobin", crlf));
			Assert.Equal(Program, (byte[])Invoke("hextobin", lf));

			// 超过 64K、从 0x08030100 开始的程序：高 16 位地址来自记录 04，前面空出的部分补 0
			byte[] large = Enumerable.Range(0, 70000).Select(i => (byte)(i % 251)).ToArray();
			string offset = WriteFile(".hex", Hex("\r\n", 0x30100, large));
			// 70000 bytes from 0x30100 end at 0x41270, crossing the 0x40000 boundary. The period
			// of 251 does not divide 16 or 65536, so a record placed at the wrong address would
			// hold different bytes.
			Assert.Equal(new byte[0x30100].Concat(large), (byte[])Invoke("hextobin", offset));
			File.Delete(crlf);
			File.Delete(lf);
			File.Delete(offset);
		}
	}
}
