/* Serial Virtual Screen
 * Translate serial port output and show on a TextBox instead of actual screen
 */

using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices; //必须引入命名空间
using System.IO;
using System.IO.Ports;
using System.Threading;
namespace SerialVirtualScreen
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		//声明委托
		public delegate void DelegatePort(string portReadString);

		public delegate void MyInvoke(string str);

		//创建委托变量
		public static DelegatePort DelegatePortVariable;	

		public static StringBuilder ScreenBuff = new StringBuilder(); //串口收到数据后放在这里处理

		string FileName;//文件名
		private static bool serialPort1FlagTemp = false;
		byte[] bindata=null;
		
		[DllImport ("user32", EntryPoint="SetParent")]    //导入SetParent函数,这个函数主要的功能是在指定的窗体中显示另一个句柄的窗体
		public static extern  int  SetParent(int hWndChild, int hWndNewParent);   //hWndChild要嵌入的窗体句柄, hWndNewParent表示嵌入窗体的句柄(窗体中容器的句柄)
	
		private static bool portListening = false;
		public MainForm()   //这个是构造器函数
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		/*
		 * Hex文件转化成bin
		 *
		 */
		byte[] hextobin(String filename)
		{
			// The hex image is read whole into memory; dest is sized to the file length, since a
			// hex file holds more text characters than the binary bytes it encodes, and grows
			// where a record lies beyond it.
			FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
			byte[] bufHex = new byte[fs.Length];fs.Read(bufHex,0,bufHex.Length);
			byte[] dest = new byte[fs.Length];
			int bytecount = 0;
			int i = 0;
			int length = 0;
			int address = 0;
			int upperAddress = 0;	//扩展线性地址记录 04 给出的高位地址

			while (i<bufHex.Length)
			{
				// Position i+8 is the low digit of the record type, so only type 00 data records
				// and the 01 end record, whose low digit is also 0 in an 8-type check, reach this
				// branch; every other character is skipped one at a time.
				if ( bufHex[i]== ':' && bufHex[i + 8] == '0') 
				{
					length = Convert.ToInt32(Convert.ToChar(bufHex[i + 1]).ToString() +
											Convert.ToChar(bufHex[i + 2]).ToString(), 16);

					// The 16-bit offset field is added to the upper address from the last 04 record,
					// so data is placed at its place in flash counted from 0x08000000.
					address = upperAddress + Convert.ToInt32(Convert.ToChar(bufHex[i + 3]).ToString() +
											  Convert.ToChar(bufHex[i + 4]).ToString() +
											  Convert.ToChar(bufHex[i + 5]).ToString() +
											  Convert.ToChar(bufHex[i + 6]).ToString(), 16);

					if (length > 0)
					{
						if (address + length > dest.Length) Array.Resize(ref dest, address + length);
						for (int j = 0; j < length; j++)
						{
							dest[address + j] =
								Convert.ToByte(Convert.ToChar(bufHex[i + 9 + j * 2]).ToString() +
											Convert.ToChar(bufHex[i + 10 + j * 2]).ToString(), 16);
							bytecount = Math.Max(bytecount, address + j + 1);
						}
						// This jumps just past the record: 1 colon and (length + 5) * 2 hex digits for
						// length, address, type, data and checksum. For example, length 16 gives
						// (16 + 5) * 2 + 1 = 43 characters. The line end, CR LF or LF alone, is then
						// skipped on the way to the next colon.
						i = i + (length + 5) * 2+1;//行尾（回车换行或只有换行）在查找下一个冒号时跳过
					}
					else //找到最后一句(应该为 ":00000001FF")
					{
						// A zero-length record ends the parse, so any text after it is ignored.
						i = bufHex.Length;
					}
				}
				else if (bufHex[i] == ':' && bufHex[i + 8] == '4')	//扩展线性地址记录
				{
					// The ISP writes from 0x08000000, so of the upper 16 bits only the low byte counts:
					// 0800 gives 0 and 0801 gives 0x10000.
					upperAddress = (Convert.ToInt32(Encoding.ASCII.GetString(bufHex, i + 9, 4), 16) & 0xFF) << 16;
					i++;
				}
				else
				{
					i++;
				}
			}
			fs.Close();
			fs.Dispose();
			byte[] result = new byte[bytecount];
			// bytecount is the end of the highest record, so the result runs from 0x08000000 to
			// the last data byte; gaps between records are left as 0.
			Array.Copy(dest, result, result.Length);  //第二d长度应小于第一个的长度，否则运行时报错
			return result;
		}
		
		byte[] bintobin(String filename)
		{
			FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read,FileShare.Read);
			byte[] result= new byte[fs.Length];
			fs.Read(result,0,result.Length);
			fs.Close();
			fs.Dispose();
			return result;
		}
		
		//选择文件
		void btnOpenFileClick(object sender, System.EventArgs e)
		{
			string strFilePath = System.IO.Directory.GetCurrentDirectory();

			try
			{
				OpenFileDialog fDialog = new OpenFileDialog();
				fDialog.InitialDirectory = strFilePath;

				fDialog.Filter = "(*.hex,*.bin)|*.hex;*.bin";
				if (fDialog.ShowDialog() == DialogResult.OK)
				{
					FileName=fDialog.FileName;
					txtLog.Text = fDialog.FileName;
				}
			}
			catch(Exception )
			{
			}
		}
		//更新bin文件
		bool renewbindata()
		{
			if(null==FileName)
				return false;
			//根据选择的文件扩展名 选择相应的 “转换函数”
			if(FileName.IndexOf(".hex")!=-1)
				bindata=hextobin(FileName);		// 解析hex到 bin数组
			else if(FileName.IndexOf(".bin")!=-1)
				bindata=bintobin(FileName);		// 解析bin到 bin数组
			if(bindata==null)
			{
				return false;
			}
			
			return true;
		}
		
		#region update textbox 后缀程序
		void UpdateTextBox(string str)
		{
			txtLog.Text += "\r\n";
			txtLog.Text += str;

			// Moving the caret to the end before ScrollToCaret keeps the newest line in view.
			txtLog.SelectionStart += txtLog.Text.Length;
			txtLog.ScrollToCaret();
		}
		#endregion
		/// <summary>
		/// Two-byte bootloader command: the second byte is the bitwise complement of the first, for
		/// example 0xBC is ~0x43. Returns the single reply byte, where 0x79 is treated as success.
		/// </summary>
		byte sendCmd(byte cmd1,byte cmd2)
		{
			byte[] cmd = new byte[2];
			byte[] recv = new byte[1];

			cmd[0] = cmd1;
			cmd[1] = cmd2; //连续发送两个字节

			// ReadTimeout is 1000 ms on this port; when the board does not answer, 0 is returned.
			serialPort2.Write(cmd, 0, 2);
			try
			{
				serialPort2.Read(recv, 0, 1);
				Thread.Sleep(5);
			}
			catch(TimeoutException)
			{
				MessageBox.Show("没有数据！");
			}
			return recv[0];
		}
		byte sendCmd(byte cmd)
		{
			byte[] myReceive = new byte[1];
			byte[] cmd1 = new byte[1];
			cmd1[0]=cmd;

			serialPort2.Write(cmd1, 0, 1);

			try
			{
				serialPort2.Read(myReceive, 0, 1);
				Thread.Sleep(5);
			}
			catch(TimeoutException)
			{
				MessageBox.Show("没有数据！");
			}
			return myReceive[0];
		}
		/// <summary>
		/// Sends the write address as the 0x08 first byte plus the next three bytes taken from the
		/// hex digits. For example, 0x8000100 becomes "8000100", giving bytes 0x08, 0x00, 0x01,
		/// 0x00. This relies on the address always having exactly 7 hex digits.
		/// </summary>
		byte sendAddr(int Addr)
		{
			byte[] recv = new byte[1];
			byte[] checksum = new byte[1];

			byte[] cmd = new Byte[] { 0x08, 0x00, 0x00, 0x00 };
			
			string temp = Convert.ToString(Addr, 16);

			String sub = temp.Substring(1, 2);
			cmd[1] = Convert.ToByte(sub, 16);	//toUByte
			
			sub = temp.Substring(3, 2);
			cmd[2] = Convert.ToByte(sub, 16);

			sub = temp.Substring(5, 2);
			cmd[3] = Convert.ToByte(sub, 16);

			// The checksum is the XOR of all four address bytes, sent after them as a fifth byte.
			checksum[0] = cmd[0];
			for (int j = 1; j <= 3; j++)		//异或校验
			{
				checksum[0] = (Byte)(cmd[j] ^ checksum[0]);
			}
			serialPort2.Write(cmd, 0, 4);
			Thread.Sleep(5);
			serialPort2.Write(checksum, 0, 1);

			Thread.Sleep(5);
			try
			{
				serialPort2.Read(recv, 0, 1);
				Thread.Sleep(5);
			}
			catch(TimeoutException)
			{
				MessageBox.Show("没有数据！");
			}
			return recv[0];
		}
		/// <summary>
		/// Sends one 256-byte block: the count byte 0xFF, which means 256 bytes, then the data,
		/// then a checksum. The checksum is 0xFF XORed with every data byte. data must hold at
		/// least 256 bytes.
		/// </summary>
		byte sendData(byte[] data)
		{
			byte[] recv = new byte[1];
			byte[] writecheck= new byte[] { 0x00 };
			byte[] writecmd = new Byte[] { 0xFF };
			writecmd[0] = 0xFF;//数据块
			writecheck[0] = writecmd[0];//
			for (int j = 0; j < 256; j++)		//异或校验
			{
				writecheck[0] = (Byte)(writecheck[0] ^ data[j]);
			}

			serialPort2.Write(writecmd, 0, 1);
			Thread.Sleep(10);
			serialPort2.Write(data, 0, 256);
			Thread.Sleep(10);
			serialPort2.Write(writecheck, 0, 1);
			Thread.Sleep(10);
			try
			{
				serialPort2.Read(recv, 0, 1);
			}
			catch(TimeoutException)
			{
				MessageBox.Show("没有数据！");
			}

			return recv[0];
		}
		
		void disableAndEnableKeys(bool flag)
		{
			if(!flag)

			{
				
				btnOpenSerial.Enabled =false;

			    

			}

			else
			{
                    btnOpenSerial.Enabled=true;
			}
		}

		/// <summary>
		/// This releases serialPort1 and reopens the same port with fixed bootloader settings. The
		/// port list is rescanned, and the selected port is used while it is still in the list.
		/// </summary>
		void openSerialPort2(bool serialPort1Flag)
		{
			if(serialPort1Flag)
			{//To release COM1 port was using by serialPort1
				// This waits for a receive in progress to finish its read before Close.
				while(portListening)
				{
					Application.DoEvents();
				}
				serialPort1.Close();
			}
			
			string selectedPortName = cmbPortName.Text;
			string[] myPortNames = SerialPort.GetPortNames();
			Array.Reverse(myPortNames);
			cmbPortName.Items.Clear();
			cmbPortName.Items.AddRange(myPortNames);
			cmbPortName.SelectedIndex = cmbPortName.Items.Count > 0 ? Math.Max(0, cmbPortName.Items.IndexOf(selectedPortName)) : -1;
			
			serialPort2.PortName = cmbPortName.Text;
			serialPort2.BaudRate = 115200;			//IAP suport 115200 only
			serialPort2.Parity = Parity.Even;		//IAP suport Even Parity only
			serialPort2.DataBits = 8;				//IAP suport 8 databits only
			serialPort2.StopBits = StopBits.One;	//IAP suport 1 stop bit only
			// ReceivedBytesThreshold stays at its default of 1: Mono's setter throws NotImplementedException.
			serialPort2.ReadTimeout = 1000;

			
			serialPort2.Open();
			// Bytes left over from the board's normal output are discarded, so the first Read sees
			// only the bootloader reply.
			serialPort2.DiscardInBuffer();
		}
		void btnispDownLoadClick(object sender, System.EventArgs e)
		{
			// A second click while flashing closes the port. The loop below then stops at its
			// IsOpen check.
			if (serialPort2.IsOpen)
			{
				serialPort2.DiscardInBuffer();
				serialPort2.Close();
				return;
			}
			
			MyInvoke MyInvokeType = new MyInvoke(UpdateTextBox);
			    
			int num=0;
			int DATA_BLOCK_SIZE = 256;
			int address=0x8000000;

			byte[] buffer=new byte[DATA_BLOCK_SIZE];
			
			if(!renewbindata())
			{
				MessageBox.Show("请选择文件！");
				return;
			}
			disableAndEnableKeys(false);
			int blockcount=0;
			// The block count rounds up. For example, 600 bytes gives 600 / 256 = 2 with a
			// remainder, so 3 blocks and a buffer of 769 bytes.
			if(bindata.Length>DATA_BLOCK_SIZE)
			{
				blockcount=bindata.Length/DATA_BLOCK_SIZE;
				if(bindata.Length%DATA_BLOCK_SIZE!=0) blockcount++;		//add the ramind as a block
			}
			else
			{
				blockcount=1;
			}
			
			//device dataflash can be different
			byte[] writedata= new byte[blockcount*DATA_BLOCK_SIZE+1];

			progressBar1.Minimum = 0;
            progressBar1.Maximum = blockcount;
            progressBar1.Step = 1;
            progressBar1.Value = 0;

			if(serialPort1.IsOpen)
			{
				openSerialPort2(true);
			}
			else
			{
				openSerialPort2(false);
			}
			this.Invoke(MyInvokeType, new object[] { "尝试进入Bootloader" });
			
			// Pulsing DTR with RTS low is what sends the board into its bootloader here. DTR
			// drives the reset line, as the RESET button also shows.
			serialPort2.RtsEnable = false;
			serialPort2.DtrEnable = true;
			serialPort2.DtrEnable = false;
			serialPort2.DiscardInBuffer();
			
			try
			{
				// 0x7F is the sync byte; any reply other than 0x79 aborts before anything is erased.
				if(0x79 != sendCmd(0x7F))//进入BOOTLOADER 返回值
				{
					this.Invoke(MyInvokeType, new object[] { "未能进入 Bootloader！" });
					return;
				}
				else
				{
					this.Invoke(MyInvokeType, new object[] { "成功进入Bootloader" });
				}
			
				this.Invoke(MyInvokeType, new object[] { "开始擦除芯片" });
				if(0x79 != sendCmd(0x43,0xBC))	//执行擦除命令
				{
					this.Invoke(MyInvokeType, new object[] { "不能擦除芯片" });
					return;
				}
				// 0xFF, 0x00 selects erase of all pages after the 0x43 erase command.
				if(0x79 != sendCmd(0xFF,0x00))//校正
				{
					this.Invoke(MyInvokeType, new object[] { "擦除芯片失败" });
					return;
				}
				this.Invoke(MyInvokeType, new object[] { "成功擦除芯片" });


				//用空白字符填充
				for(int i=0;i<writedata.Length;i++) writedata[i]=0xFF;
				Array.Copy(bindata,0,writedata,0,bindata.Length);		
			
				this.Invoke(MyInvokeType, new object[] { "开始编程" });
				while(num<blockcount)
				{
					if(!serialPort2.IsOpen) return;

					// The bar steps before each block, so it reaches Maximum as the last block is
					// sent.
					progressBar1.PerformStep();
					if(0x79 != sendCmd(0x31,0xCE))	//执行编程命令
					{
						this.Invoke(MyInvokeType, new object[] { "芯片无法编程！" });
						return;
					}
					if(0x79!=sendAddr(address))
					{
						this.Invoke(MyInvokeType, new object[] { "地址出错！" });
						return;
					}
					// Each block is written at the next 256-byte boundary, starting at 0x8000000.
					address+=DATA_BLOCK_SIZE;//增加地址
											//复制一块数据 
					Array.Copy(writedata,num*DATA_BLOCK_SIZE,buffer,0,DATA_BLOCK_SIZE);
					num++;
					if(0x79 != sendData(buffer))	//编程两个步骤，先执行编程命令31CE
					{								//然后发送写的位置、目标文件、结果
						this.Invoke(MyInvokeType, new object[] { "编程时出错！" });
						return;
					}
					Application.DoEvents();
				}
				this.Invoke(MyInvokeType, new object[] { "编程结束" });
			}
			finally
			{
				// Every way out, a failed step and a second click included, closes the bootloader
				// port and gives the keys back.
				if(serialPort2.IsOpen)
					serialPort2.DiscardInBuffer();
				serialPort2.Close();
				disableAndEnableKeys(true);
				
				// Only when the display port was open before flashing is it reopened, with the same
				// DTR and RTS levels as a normal open so the board is not held in reset.
				if(serialPort1FlagTemp)
				{
					serialPort1.DtrEnable=false;
					serialPort1.RtsEnable=true;
					serialPort1.Open();
					serialPort1FlagTemp = serialPort1.IsOpen;
					progressBar1.Value = 0;
				}
			}
		}

		#region 窗口载入时程序
		void MainForm_Load(object sender,System.EventArgs e)
		{
			string[] myPortNames = SerialPort.GetPortNames();
			Array.Reverse(myPortNames);
			cmbPortName.Items.AddRange(myPortNames);
			cmbPortName.SelectedIndex = cmbPortName.Items.Count > 0 ? 0 : -1;
			this.tsslblPortInfo.Text = string.Format("共检测到{0}个串口设备！", this.cmbPortName.Items.Count);			
			
			cmbPortBaudRate.SelectedIndex = 0;
			cmbPortParity.SelectedIndex = 0;
			cmbPortDataBits.SelectedIndex = 0;
			cmbPortStopBits.SelectedIndex = 0;

			// Only on Mono: on .NET the DataReceived event reads the port, and two readers would race.
			timer1.Enabled = Type.GetType("Mono.Runtime") != null;
		}
		#endregion

		#region 主窗体按键按下与释放
		void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey)
			{
				this.btnKey0.ForeColor = System.Drawing.Color.Red;
				this.btnKey1.ForeColor = System.Drawing.Color.Red;
				this.btnKey2.ForeColor = System.Drawing.Color.Red;
				this.btnKey3.ForeColor = System.Drawing.Color.Red;
				this.btnKey4.ForeColor = System.Drawing.Color.Red;
				this.btnKey5.ForeColor = System.Drawing.Color.Red;
				this.btnKey6.ForeColor = System.Drawing.Color.Red;
				this.btnKey7.ForeColor = System.Drawing.Color.Red;
			}
		}

		void MainForm_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey)
			{
				this.btnKey0.ForeColor =  System.Drawing.Color.Black;
				this.btnKey1.ForeColor =  System.Drawing.Color.Black;
				this.btnKey2.ForeColor =  System.Drawing.Color.Black;
				this.btnKey3.ForeColor =  System.Drawing.Color.Black;
				this.btnKey4.ForeColor =  System.Drawing.Color.Black;
				this.btnKey5.ForeColor =  System.Drawing.Color.Black;
				this.btnKey6.ForeColor =  System.Drawing.Color.Black;
				this.btnKey7.ForeColor =  System.Drawing.Color.Black;
			}
		}
		#endregion

		#region 子功能界面开启操作控制全部区域，关闭操作控制全部区域
		public void subCtrlMain(int a)
		{
			this.btnKey0.Enabled = true;
			this.btnKey1.Enabled = true;
			this.btnKey2.Enabled = true;
			this.btnKey3.Enabled = true;
			this.btnKey4.Enabled = true;
			this.btnKey5.Enabled = true;
			this.btnKey6.Enabled = true;
			this.btnKey7.Enabled = true;
			this.cmbPortName.Enabled = true;
			this.cmbPortBaudRate.Enabled = true;
			this.cmbPortParity.Enabled = true;
			this.cmbPortDataBits.Enabled = true;
			this.cmbPortStopBits.Enabled = true;
			this.btnOpenSerial.Enabled = true;
			this.btnClear.Enabled = true;
			this.btnReset.Enabled = true;

			this.ispDownLoad.Enabled=true;
		}
		#endregion

		#region 操控区域（按下）
		void btnKey0Click(object sender, System.EventArgs e)
		{
			if(this.serialPort1.IsOpen)
			{
				 byte[] sendBuffer = new byte[1];
				// A red key means Shift is held and sends the long-press code 0x30 to 0x37 instead
				// of the short code 0x00 to 0x07.
				if(this.btnKey0.ForeColor == Color.Red)
					sendBuffer[0]= 0x30;
				else
					sendBuffer[0]= 0x00;
				this.serialPort1.Write(sendBuffer,0,1);

			}
		}
		void btnKey1Click(object sender, System.EventArgs e)
		{
			if(this.serialPort1.IsOpen)
			{
				 byte[] sendBuffer = new byte[1];
				sendBuffer[0]= 0x01;
				if(this.btnKey1.ForeColor == Color.Red)
					sendBuffer[0]= 0x31;
				else
					sendBuffer[0]= 0x01;
				this.serialPort1.Write(sendBuffer,0,1);
			}
		}
		void btnKey2Click(object sender, System.EventArgs e)
		{
			if(this.serialPort1.IsOpen)
			{
				 byte[] sendBuffer = new byte[1];
				sendBuffer[0]= 0x02;
				if(this.btnKey2.ForeColor == Color.Red)
					sendBuffer[0]= 0x32;
				else
					sendBuffer[0]= 0x02;
				this.serialPort1.Write(sendBuffer,0,1);
			}
		}
		void btnKey3Click(object sender, System.EventArgs e)
		{
			if(this.serialPort1.IsOpen)
			{
				 byte[] sendBuffer = new byte[1];
				sendBuffer[0]= 0x03;
				 if(this.btnKey3.ForeColor == Color.Red)
					sendBuffer[0]= 0x33;
				else
					sendBuffer[0]= 0x03;
				this.serialPort1.Write(sendBuffer,0,1);
			}
		}
		void btnKey4Click(object sender, System.EventArgs e)
		{
			if(this.serialPort1.IsOpen)
			{
				 byte[] sendBuffer = new byte[1];
				sendBuffer[0]= 0x04;
				if(this.btnKey4.ForeColor == Color.Red)
					sendBuffer[0]= 0x34;
				else
					sendBuffer[0]= 0x04;
				this.serialPort1.Write(sendBuffer,0,1);
			}
		}
		void btnKey5Click(object sender, System.EventArgs e)
		{
			if(this.serialPort1.IsOpen)
			{
				 byte[] sendBuffer = new byte[1];
				sendBuffer[0]= 0x05;
				if(this.btnKey5.ForeColor == Color.Red)
					sendBuffer[0]= 0x35;
				else
					sendBuffer[0]= 0x05;
				this.serialPort1.Write(sendBuffer,0,1);
			}
		}
		void btnKey6Click(object sender, System.EventArgs e)
		{
			if(this.serialPort1.IsOpen)
			{
				 byte[] sendBuffer = new byte[1];
				sendBuffer[0]= 0x06;
				if(this.btnKey6.ForeColor == Color.Red)
					sendBuffer[0]= 0x36;
				else
					sendBuffer[0]= 0x06;
				this.serialPort1.Write(sendBuffer,0,1);
			}
		}
		void btnKey7Click(object sender, System.EventArgs e)
		{
			if(this.serialPort1.IsOpen)
			{
				 byte[] sendBuffer = new byte[1];
				sendBuffer[0]= 0x07;
				if(this.btnKey7.ForeColor == Color.Red)
					sendBuffer[0]= 0x37;
				else
					sendBuffer[0]= 0x07;
				this.serialPort1.Write(sendBuffer,0,1);
			}
		}
		#endregion

		#region 将串口接收到的字符串相应处理和显示
		public void Port(string portReadString)
		{
			if(null!= portReadString)
			{
				// The log is cleared once it passes 10000 characters, so the TextBox does not grow
				// without bound.
				if(this.txtLog.Text.Length > 10000)
				{
					this.txtLog.Text = "";
				}
			if(serialPort1.IsOpen)
			{
                int j = -1;
                int i = -1;
                // Board screen frames are delimited by 0x02 at the start and 0x03 at the end.
                // Partial frames stay in ScreenBuff until the end marker arrives in a later read.
                char frameStart = (char)2;                               //2
                char frameEnd = (char)3;                                 //3
                ScreenBuff.Append(portReadString);                         //将从串口接收过来的字符串t连写在StringBuilder内容的后面
              
                    i = ScreenBuff.ToString().IndexOf(frameStart);                      //返回ScreenBuff字符串中2的位置
                    if(i==-1)
                    {
                        return;
                    }
                    if(i>0)
                    {
                        // Anything before the start marker is dropped, so the frame always begins
                        // at index 0.
                        ScreenBuff.Remove(0, i);                           //数据保留2之后的，之前的全部删掉
                    }
              
				j = ScreenBuff.ToString().IndexOf(frameEnd);
				if(j!=-1)
				{
					// For example, buffer "\x02ABC\x03" gives j = 4 and show = "ABC".
					string show =  ScreenBuff.ToString().Substring(1, j-1);//读取2和3两个字符之间的字符
					this.txtLCD.Text = show;
					this.txtLog.Text += show;
					this.txtLog.Text += "\r\n";

					this.txtLog.SelectionStart += this.txtLog.Text.Length;
					this.txtLog.ScrollToCaret();
					// The 0x03 is left at index 0. On the next call it is dropped, since it comes
					// before the next 0x02.
					ScreenBuff.Remove(0,j);
				}
				else
				{
					return; 
				}
			}
			}
		}
		#endregion

		#region 串口数据的接收
		/// <summary>
		/// This runs on the serial port's worker thread, so the text is passed to Port on the UI
		/// thread through BeginInvoke, which does not wait for the UI thread; a Close there thus
		/// never waits on a handler that waits on it. portListening marks the read for code that
		/// closes the port.
		/// </summary>
		private void serialPortReceivedHandler(object sender, SerialDataReceivedEventArgs e)
		{
			portListening=true;
			this.BeginInvoke(DelegatePortVariable, serialPort1.ReadExisting());
			portListening=false;
		}

		// Mono never raises DataReceived, so there timer1 polls the port and calls the handler.
		void Timer1Tick(object sender, System.EventArgs e)
		{
			if(serialPort1.IsOpen && serialPort1.BytesToRead > 0)
				serialPortReceivedHandler(serialPort1, null);
		}
		#endregion

		#region 串口打开关闭命令
		void btnOpenSerialClick(object sender, System.EventArgs e)
		{
			string selectedPortName = cmbPortName.Text;
			string[] myPortNames = SerialPort.GetPortNames();
			Array.Reverse(myPortNames);
			cmbPortName.Items.Clear();
			cmbPortName.Items.AddRange(myPortNames);
			cmbPortName.SelectedIndex = cmbPortName.Items.Count > 0 ? Math.Max(0, cmbPortName.Items.IndexOf(selectedPortName)) : -1;
			this.tsslblPortInfo.Text = string.Format("共检测到{0}个串口设备！", this.cmbPortName.Items.Count);
			this.progressBar1.Value=0;

			if(cmbPortName.SelectedIndex == -1)
			{
				this.tsslblPortInfo.Text = "请插入串口设备！";
				return;
			}



			if(this.serialPort1.IsOpen)
			{
				// This waits for a receive in progress to finish its read before closing.
				while(portListening)
				{
					Application.DoEvents();
				}
				
				this.serialPort1.DiscardInBuffer();
				this.serialPort1.Close();
				serialPort1FlagTemp = serialPort1.IsOpen;
				this.btnReset.ForeColor = System.Drawing.Color.Black;
				this.btnOpenSerial.Text = "OPEN";
				this.cmbPortName.Enabled = true;
				this.cmbPortBaudRate.Enabled = true;
				this.cmbPortParity.Enabled = true;
				this.cmbPortDataBits.Enabled = true;
				this.cmbPortStopBits.Enabled = true;
				this.tsslblPortInfo.Text = string.Format("{0}串口设备关闭成功！", this.serialPort1.PortName);
			}
			else
			{
				this.serialPort1.PortName = this.cmbPortName.Text;
				this.serialPort1.BaudRate = int.Parse(this.cmbPortBaudRate.Text);
				
				switch(this.cmbPortParity.Text)
				{
					case "None":
					{
						this.serialPort1.Parity=Parity.None; break;
					}
					case "Odd":
					{
						this.serialPort1.Parity=Parity.Odd; break;
					}
					case "Even":
					{
						this.serialPort1.Parity=Parity.Even;break;
					}
					default: break;
				}
				switch(this.cmbPortDataBits.Text)
				{
					case "8bit":
					{
						this.serialPort1.DataBits = 8; break;
					}
					case "7bit":
					{
						this.serialPort1.DataBits = 7; break;
					}
					
					default: break;
				}
				switch(this.cmbPortStopBits.Text)
				{
					case "1bit":
					{
						this.serialPort1.StopBits = 
							(StopBits)Enum.Parse(typeof(StopBits), "1");break;
					}
					case "2bit":
					{
						this.serialPort1.StopBits = 
							(StopBits)Enum.Parse(typeof(StopBits), "2"); break;
					}
					default: break;
				}
				
				
				// DTR low keeps the board out of reset; the RESET button toggles it.
				this.serialPort1.DtrEnable = false;
				this.serialPort1.RtsEnable = true;

				// The handler is removed before it is added, so a reopen keeps one subscription.
				this.serialPort1.DataReceived -= 
					new SerialDataReceivedEventHandler(serialPortReceivedHandler);
				this.serialPort1.DataReceived += 
					new SerialDataReceivedEventHandler(serialPortReceivedHandler);

				// Text from the board is decoded as GB2312, so Chinese characters on its screen
				// show correctly.
				this.serialPort1.Encoding = System.Text.Encoding.GetEncoding("GB2312");

				// The delegate must be set before data arrives, since the handler invokes it.
				DelegatePortVariable = new DelegatePort(this.Port);

				this.serialPort1.Open();
				serialPort1FlagTemp = serialPort1.IsOpen;
				this.serialPort1.DiscardInBuffer();

				this.btnOpenSerial.Text = "CLOSE";
				this.cmbPortName.Enabled = false;
				this.cmbPortBaudRate.Enabled = false;
				this.cmbPortParity.Enabled = false;
				this.cmbPortDataBits.Enabled = false;
				this.cmbPortStopBits.Enabled = false;
				
				this.tsslblPortInfo.Text = 
					string.Format("{0}串口设备打开成功！", this.serialPort1.PortName); ;
			
			}

		}
		#endregion

		#region RESET调整
		void btnResetClick(object sender, System.EventArgs e)
		{
			if(!this.serialPort1.IsOpen)
				return;
			
			if(this.btnReset.ForeColor == Color.Red)
			{

				this.serialPort1.DtrEnable = false;
				this.btnReset.ForeColor = System.Drawing.Color.Black;
			}
			else
			{
				this.serialPort1.DtrEnable = true;
				this.btnReset.ForeColor = System.Drawing.Color.Red;
			}
		}
		#endregion

		#region 数据清除
		void btnClearClick(object sender, System.EventArgs e)
		{
			this.txtLog.Text = "";
		}
		#endregion

		#region 设置窗体按钮（SET）
		void Button1Click(object sender, System.EventArgs e)
		{
			
		}
		#endregion
	}
}
