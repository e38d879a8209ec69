/* Board stand-in: the STM32 demo board at the other end of the serial port, for machines that
 * have no board. It reads the program's bytes on stdin and writes its own on stdout (socat joins
 * them to a pseudo-terminal), and reads DTR and RTS from the file $MODEM_LINES that
 * stubs/serialline.c writes.
 * - Running: every second, and at once after each key byte, it sends its screen as one frame
 *   0x02, text in GB2312, 0x03: a title line and the last key (KEY3 短按 for 0x03, KEY3 长按 for 0x33).
 * - DTR set holds it in reset (silent, input dropped); on release it runs again with RTS set, and
 *   starts in the STM32 system bootloader with RTS clear, where it takes sync, erase and write
 *   memory and keeps what was written in $BOARD_FLASH.
 */

using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;
namespace SerialVirtualScreen.Stubs
{
	class Board
	{
		const int TIOCM_DTR = 0x002;
		const int TIOCM_RTS = 0x004;
		const byte ACK = 0x79;
		const byte NACK = 0x1F;
		const int FLASH_BASE = 0x08000000;

		class Restart : Exception { }

		static BlockingCollection<int> input = new BlockingCollection<int>();
		static int pending = -1;			//复位后重新启动时，留给新模式的字节
		static Stream output = Console.OpenStandardOutput();
		static Encoding gb2312 = Encoding.GetEncoding("GB2312");

		static long modemOffset = 0;		//$MODEM_LINES 中已读到的位置
		static bool held = false;			//DTR 置位，处于复位状态
		static bool bootloader = false;
		static DateTime nextScreen;
		static string lastKey;

		static byte[] flash = new byte[0x100000];
		static int flashTop = 0;			//已写入的最高地址（相对 0x08000000）

		static void Main(string[] args)
		{
			Thread reader = new Thread(readInput);
			reader.IsBackground = true;
			reader.Start();

			while (true)
			{
				try
				{
					if (bootloader)
						runBootloader();
					else
						runScreen();
				}
				catch (Restart)
				{
				}
			}
		}

		static void readInput()
		{
			Stream stdin = Console.OpenStandardInput();
			byte[] buffer = new byte[1024];
			int count;
			while ((count = stdin.Read(buffer, 0, buffer.Length)) > 0)
			{
				for (int i = 0; i < count; i++) input.Add(buffer[i]);
			}
			input.Add(-1);
		}

		static void send(params byte[] data)
		{
			output.Write(data, 0, data.Length);
			output.Flush();
		}

		/// <summary>
		/// Reads the lines that serialline.c appended since the last call. A line with DTR set holds
		/// the board in reset; the first line without it releases the board, which then restarts in
		/// the mode that RTS selects, and this returns true.
		/// </summary>
		static bool readModemLines()
		{
			string name = Environment.GetEnvironmentVariable("MODEM_LINES");
			if (name == null || !File.Exists(name)) return false;

			string text;
			using (FileStream fs = new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				fs.Seek(modemOffset, SeekOrigin.Begin);
				text = new StreamReader(fs, Encoding.ASCII).ReadToEnd();
			}
			int end = text.LastIndexOf('\n');	//只处理完整的行
			if (end < 0) return false;
			modemOffset += end + 1;

			bool restart = false;
			foreach (string line in text.Substring(0, end).Split('\n'))
			{
				int bits = int.Parse(line);
				if ((bits & TIOCM_DTR) != 0)
				{
					held = true;
				}
				else if (held)
				{
					held = false;
					bootloader = (bits & TIOCM_RTS) == 0;
					restart = true;
				}
			}
			return restart && !held;
		}

		/// <summary>
		/// The next byte for the board: running, it sends the screen when a second has passed; it drops
		/// what comes during reset, and exits when stdin closes.
		/// </summary>
		static byte next()
		{
			while (true)
			{
				if (readModemLines()) throw new Restart();
				if (!held && !bootloader && DateTime.Now >= nextScreen) sendScreen();

				int b = pending;
				pending = -1;
				if (b == -1 && !input.TryTake(out b, 50)) continue;
				if (b < 0) Environment.Exit(0);

				// 字节在复位线之后写入，所以先读复位线；重新启动时这个字节属于新模式
				if (readModemLines())
				{
					pending = b;
					throw new Restart();
				}
				if (!held) return (byte)b;
			}
		}

		static void sendScreen()
		{
			byte[] text = gb2312.GetBytes("    示例开发板\r\n" + lastKey);
			byte[] frame = new byte[text.Length + 2];
			frame[0] = 0x02;
			Array.Copy(text, 0, frame, 1, text.Length);
			frame[frame.Length - 1] = 0x03;
			send(frame);
			nextScreen = DateTime.Now.AddSeconds(1);
		}

		static void runScreen()
		{
			lastKey = "-";
			sendScreen();
			while (true)
			{
				byte key = next();
				if (key <= 0x07)
					lastKey = string.Format("KEY{0} 短按", key);
				else if (key >= 0x30 && key <= 0x37)
					lastKey = string.Format("KEY{0} 长按", key - 0x30);
				else
					continue;
				sendScreen();
			}
		}

		#region STM32 系统 bootloader（USART 协议中用到的部分）
		static void runBootloader()
		{
			while (true)
			{
				byte cmd = next();
				if (cmd == 0x7F)
				{
					send(ACK);
					continue;
				}
				if ((cmd ^ next()) != 0xFF)
				{
					send(NACK);
					continue;
				}
				if (cmd == 0x43)
					erase();
				else if (cmd == 0x31)
					writeMemory();
				else
					send(NACK);
			}
		}

		static void erase()
		{
			send(ACK);
			byte first = next();
			byte second = next();
			if (first != 0xFF || second != 0x00)
			{
				send(NACK);
				return;
			}
			for (int i = 0; i < flash.Length; i++) flash[i] = 0xFF;
			flashTop = 0;
			send(ACK);
		}

		static void writeMemory()
		{
			send(ACK);
			int address = 0;
			byte check = 0;
			for (int i = 0; i < 4; i++)
			{
				byte b = next();
				address = (address << 8) | b;
				check ^= b;
			}
			int offset = address - FLASH_BASE;
			if (next() != check || offset < 0 || offset >= flash.Length)
			{
				send(NACK);
				return;
			}
			send(ACK);

			byte n = next();
			byte[] data = new byte[n + 1];
			check = n;
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = next();
				check ^= data[i];
			}
			if (next() != check || offset + data.Length > flash.Length)
			{
				send(NACK);
				return;
			}
			Array.Copy(data, 0, flash, offset, data.Length);
			flashTop = Math.Max(flashTop, offset + data.Length);

			byte[] image = new byte[flashTop];
			Array.Copy(flash, image, flashTop);
			File.WriteAllBytes(Environment.GetEnvironmentVariable("BOARD_FLASH"), image);
			send(ACK);
		}
		#endregion
	}
}
