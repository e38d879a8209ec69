namespace SerialVirtualScreen
{
    partial class MainForm
    {
        /// <summary>
        /// Designer变量.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btnOpenSerial = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnKey0 = new System.Windows.Forms.Button();
            this.btnKey1 = new System.Windows.Forms.Button();
            this.btnKey2 = new System.Windows.Forms.Button();
            this.btnKey3 = new System.Windows.Forms.Button();
            this.lbPortName = new System.Windows.Forms.Label();
            this.lbPortBaudRate = new System.Windows.Forms.Label();
            this.lbPortParity = new System.Windows.Forms.Label();
            this.lbDataBits = new System.Windows.Forms.Label();
            this.lbPortStopBits = new System.Windows.Forms.Label();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.cmbPortBaudRate = new System.Windows.Forms.ComboBox();
            this.cmbPortParity = new System.Windows.Forms.ComboBox();
            this.cmbPortDataBits = new System.Windows.Forms.ComboBox();
            this.cmbPortStopBits = new System.Windows.Forms.ComboBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnKey7 = new System.Windows.Forms.Button();
            this.txtLCD = new System.Windows.Forms.TextBox();
            this.btnKey6 = new System.Windows.Forms.Button();
            this.btnKey5 = new System.Windows.Forms.Button();
            this.btnKey4 = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.tsslblPortInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssBottom = new System.Windows.Forms.StatusStrip();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.ispDownLoad = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.serialPort2 = new System.IO.Ports.SerialPort(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ssBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOpenSerial
            // 
            this.btnOpenSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenSerial.Font = new System.Drawing.Font("宋体", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenSerial.Location = new System.Drawing.Point(573, 256);
            this.btnOpenSerial.Name = "btnOpenSerial";
            this.btnOpenSerial.Size = new System.Drawing.Size(80, 44);
            this.btnOpenSerial.TabIndex = 0;
            this.btnOpenSerial.Text = "OPEN";
            this.btnOpenSerial.UseVisualStyleBackColor = true;
            this.btnOpenSerial.Click += new System.EventHandler(this.btnOpenSerialClick);
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(409, 20);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(380, 178);
            this.txtLog.TabIndex = 2;
            this.txtLog.Text = "说明：\r\nKey0~Key7对应msPLC DEMO的0~7短按键。\r\n按键盘Shift，Key0~Key7变为红色，对应msPL" +
    "C DEMO的0x30~0x37长按键。\r\n\r\n串口RESET为msPLC DEMO的复位按键，默认为正常状态，红色为复位" +
    "状态。\r\n\r\n";
            // 
            // btnKey0
            // 
            this.btnKey0.Font = new System.Drawing.Font("宋体", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKey0.Location = new System.Drawing.Point(13, 257);
            this.btnKey0.Name = "btnKey0";
            this.btnKey0.Size = new System.Drawing.Size(75, 45);
            this.btnKey0.TabIndex = 6;
            this.btnKey0.Text = "KEY0";
            this.btnKey0.UseVisualStyleBackColor = true;
            this.btnKey0.Click += new System.EventHandler(this.btnKey0Click);
            // 
            // btnKey1
            // 
            this.btnKey1.Font = new System.Drawing.Font("宋体", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKey1.Location = new System.Drawing.Point(117, 257);
            this.btnKey1.Name = "btnKey1";
            this.btnKey1.Size = new System.Drawing.Size(75, 45);
            this.btnKey1.TabIndex = 7;
            this.btnKey1.Text = "KEY1";
            this.btnKey1.UseVisualStyleBackColor = true;
            this.btnKey1.Click += new System.EventHandler(this.btnKey1Click);
            // 
            // btnKey2
            // 
            this.btnKey2.Font = new System.Drawing.Font("宋体", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKey2.Location = new System.Drawing.Point(222, 257);
            this.btnKey2.Name = "btnKey2";
            this.btnKey2.Size = new System.Drawing.Size(75, 45);
            this.btnKey2.TabIndex = 10;
            this.btnKey2.Text = "KEY2";
            this.btnKey2.UseVisualStyleBackColor = true;
            this.btnKey2.Click += new System.EventHandler(this.btnKey2Click);
            // 
            // btnKey3
            // 
            this.btnKey3.Font = new System.Drawing.Font("宋体", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKey3.Location = new System.Drawing.Point(329, 257);
            this.btnKey3.Name = "btnKey3";
            this.btnKey3.Size = new System.Drawing.Size(75, 45);
            this.btnKey3.TabIndex = 11;
            this.btnKey3.Text = "KEY3";
            this.btnKey3.UseVisualStyleBackColor = true;
            this.btnKey3.Click += new System.EventHandler(this.btnKey3Click);
            // 
            // lbPortName
            // 
            this.lbPortName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPortName.AutoSize = true;
            this.lbPortName.Location = new System.Drawing.Point(437, 259);
            this.lbPortName.Name = "lbPortName";
            this.lbPortName.Size = new System.Drawing.Size(53, 12);
            this.lbPortName.TabIndex = 17;
            this.lbPortName.Text = "串  口：";
            // 
            // lbPortBaudRate
            // 
            this.lbPortBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPortBaudRate.AutoSize = true;
            this.lbPortBaudRate.Location = new System.Drawing.Point(436, 290);
            this.lbPortBaudRate.Name = "lbPortBaudRate";
            this.lbPortBaudRate.Size = new System.Drawing.Size(53, 12);
            this.lbPortBaudRate.TabIndex = 18;
            this.lbPortBaudRate.Text = "波特率：";
            // 
            // lbPortParity
            // 
            this.lbPortParity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPortParity.AutoSize = true;
            this.lbPortParity.Location = new System.Drawing.Point(436, 318);
            this.lbPortParity.Name = "lbPortParity";
            this.lbPortParity.Size = new System.Drawing.Size(53, 12);
            this.lbPortParity.TabIndex = 19;
            this.lbPortParity.Text = "奇偶位：";
            // 
            // lbDataBits
            // 
            this.lbDataBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDataBits.AutoSize = true;
            this.lbDataBits.Location = new System.Drawing.Point(436, 346);
            this.lbDataBits.Name = "lbDataBits";
            this.lbDataBits.Size = new System.Drawing.Size(53, 12);
            this.lbDataBits.TabIndex = 20;
            this.lbDataBits.Text = "数据位：";
            // 
            // lbPortStopBits
            // 
            this.lbPortStopBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPortStopBits.AutoSize = true;
            this.lbPortStopBits.Location = new System.Drawing.Point(436, 370);
            this.lbPortStopBits.Name = "lbPortStopBits";
            this.lbPortStopBits.Size = new System.Drawing.Size(53, 12);
            this.lbPortStopBits.TabIndex = 21;
            this.lbPortStopBits.Text = "停止位：";
            // 
            // cmbPortName
            // 
            this.cmbPortName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPortName.FormattingEnabled = true;
            this.cmbPortName.Location = new System.Drawing.Point(496, 256);
            this.cmbPortName.Name = "cmbPortName";
            this.cmbPortName.Size = new System.Drawing.Size(71, 20);
            this.cmbPortName.TabIndex = 4;
            // 
            // cmbPortBaudRate
            // 
            this.cmbPortBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPortBaudRate.FormattingEnabled = true;
            this.cmbPortBaudRate.Items.AddRange(new object[] {
            "115200",
            "57600",
            "9600"});
            this.cmbPortBaudRate.Location = new System.Drawing.Point(496, 282);
            this.cmbPortBaudRate.Name = "cmbPortBaudRate";
            this.cmbPortBaudRate.Size = new System.Drawing.Size(71, 20);
            this.cmbPortBaudRate.TabIndex = 1;
            // 
            // cmbPortParity
            // 
            this.cmbPortParity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPortParity.FormattingEnabled = true;
            this.cmbPortParity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even"});
            this.cmbPortParity.Location = new System.Drawing.Point(496, 309);
            this.cmbPortParity.Name = "cmbPortParity";
            this.cmbPortParity.Size = new System.Drawing.Size(71, 20);
            this.cmbPortParity.TabIndex = 14;
            // 
            // cmbPortDataBits
            // 
            this.cmbPortDataBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPortDataBits.FormattingEnabled = true;
            this.cmbPortDataBits.Items.AddRange(new object[] {
            "8bit",
            "7bit"});
            this.cmbPortDataBits.Location = new System.Drawing.Point(496, 338);
            this.cmbPortDataBits.Name = "cmbPortDataBits";
            this.cmbPortDataBits.Size = new System.Drawing.Size(71, 20);
            this.cmbPortDataBits.TabIndex = 15;
            // 
            // cmbPortStopBits
            // 
            this.cmbPortStopBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPortStopBits.FormattingEnabled = true;
            this.cmbPortStopBits.Items.AddRange(new object[] {
            "1bit",
            "2bit"});
            this.cmbPortStopBits.Location = new System.Drawing.Point(496, 367);
            this.cmbPortStopBits.Name = "cmbPortStopBits";
            this.cmbPortStopBits.Size = new System.Drawing.Size(71, 20);
            this.cmbPortStopBits.TabIndex = 16;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Font = new System.Drawing.Font("宋体", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.Location = new System.Drawing.Point(573, 303);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 42);
            this.btnClear.TabIndex = 25;
            this.btnClear.Text = "CLEAR";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClearClick);
            // 
            // btnKey7
            // 
            this.btnKey7.Font = new System.Drawing.Font("宋体", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKey7.Location = new System.Drawing.Point(329, 342);
            this.btnKey7.Name = "btnKey7";
            this.btnKey7.Size = new System.Drawing.Size(75, 45);
            this.btnKey7.TabIndex = 30;
            this.btnKey7.Text = "KEY7";
            this.btnKey7.UseVisualStyleBackColor = true;
            this.btnKey7.Click += new System.EventHandler(this.btnKey7Click);
            // 
            // txtLCD
            // 
            this.txtLCD.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.txtLCD.Font = new System.Drawing.Font("宋体", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLCD.ForeColor = System.Drawing.SystemColors.Menu;
            this.txtLCD.Location = new System.Drawing.Point(12, 20);
            this.txtLCD.Multiline = true;
            this.txtLCD.Name = "txtLCD";
            this.txtLCD.Size = new System.Drawing.Size(391, 200);
            this.txtLCD.TabIndex = 35;
            this.txtLCD.Text = "    示例科技    \r\n      msOS      \r\n     V 0.09     \r\n   2014.02.19   ";
            // 
            // btnKey6
            // 
            this.btnKey6.Font = new System.Drawing.Font("宋体", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKey6.Location = new System.Drawing.Point(222, 342);
            this.btnKey6.Name = "btnKey6";
            this.btnKey6.Size = new System.Drawing.Size(75, 45);
            this.btnKey6.TabIndex = 29;
            this.btnKey6.Text = "KEY6";
            this.btnKey6.UseVisualStyleBackColor = true;
            this.btnKey6.Click += new System.EventHandler(this.btnKey6Click);
            // 
            // btnKey5
            // 
            this.btnKey5.Font = new System.Drawing.Font("宋体", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKey5.Location = new System.Drawing.Point(117, 342);
            this.btnKey5.Name = "btnKey5";
            this.btnKey5.Size = new System.Drawing.Size(75, 45);
            this.btnKey5.TabIndex = 28;
            this.btnKey5.Text = "KEY5";
            this.btnKey5.UseVisualStyleBackColor = true;
            this.btnKey5.Click += new System.EventHandler(this.btnKey5Click);
            // 
            // btnKey4
            // 
            this.btnKey4.Font = new System.Drawing.Font("宋体", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKey4.Location = new System.Drawing.Point(13, 342);
            this.btnKey4.Name = "btnKey4";
            this.btnKey4.Size = new System.Drawing.Size(75, 45);
            this.btnKey4.TabIndex = 27;
            this.btnKey4.Text = "KEY4";
            this.btnKey4.UseVisualStyleBackColor = true;
            this.btnKey4.Click += new System.EventHandler(this.btnKey4Click);
            // 
            // btnReset
            // 
            this.btnReset.Font = new System.Drawing.Font("宋体", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReset.ForeColor = System.Drawing.Color.Black;
            this.btnReset.Location = new System.Drawing.Point(573, 348);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(80, 40);
            this.btnReset.TabIndex = 36;
            this.btnReset.Text = "RESET";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnResetClick);
            // 
            // tsslblPortInfo
            // 
            this.tsslblPortInfo.Font = new System.Drawing.Font("宋体", 12F);
            this.tsslblPortInfo.ForeColor = System.Drawing.Color.Red;
            this.tsslblPortInfo.Name = "tsslblPortInfo";
            this.tsslblPortInfo.Size = new System.Drawing.Size(136, 17);
            this.tsslblPortInfo.Text = "请插入串口设备！";
            // 
            // ssBottom
            // 
            this.ssBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslblPortInfo});
            this.ssBottom.Location = new System.Drawing.Point(0, 398);
            this.ssBottom.Name = "ssBottom";
            this.ssBottom.Size = new System.Drawing.Size(801, 22);
            this.ssBottom.TabIndex = 22;
            // 
            // ispDownLoad
            // 
            this.ispDownLoad.Font = new System.Drawing.Font("宋体", 10.5F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ispDownLoad.Location = new System.Drawing.Point(690, 330);
            this.ispDownLoad.Name = "ispDownLoad";
            this.ispDownLoad.Size = new System.Drawing.Size(76, 42);
            this.ispDownLoad.TabIndex = 38;
            this.ispDownLoad.Text = "ISP下载";
            this.ispDownLoad.UseVisualStyleBackColor = true;
            this.ispDownLoad.Click += new System.EventHandler(this.btnispDownLoadClick);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(409, 197);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(380, 23);
            this.progressBar1.TabIndex = 40;
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Font = new System.Drawing.Font("宋体", 10.5F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenFile.Location = new System.Drawing.Point(690, 268);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(76, 44);
            this.btnOpenFile.TabIndex = 44;
            this.btnOpenFile.Text = "文件...";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFileClick);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(801, 420);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.ispDownLoad);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.txtLCD);
            this.Controls.Add(this.btnKey7);
            this.Controls.Add(this.btnKey6);
            this.Controls.Add(this.btnKey5);
            this.Controls.Add(this.btnKey4);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.ssBottom);
            this.Controls.Add(this.lbPortStopBits);
            this.Controls.Add(this.lbDataBits);
            this.Controls.Add(this.lbPortParity);
            this.Controls.Add(this.lbPortBaudRate);
            this.Controls.Add(this.lbPortName);
            this.Controls.Add(this.cmbPortStopBits);
            this.Controls.Add(this.cmbPortDataBits);
            this.Controls.Add(this.cmbPortParity);
            this.Controls.Add(this.btnKey3);
            this.Controls.Add(this.btnKey2);
            this.Controls.Add(this.btnKey1);
            this.Controls.Add(this.btnKey0);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnOpenSerial);
            this.Controls.Add(this.cmbPortBaudRate);
            this.Controls.Add(this.cmbPortName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "msMenu";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this.ssBottom.ResumeLayout(false);
            this.ssBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private System.IO.Ports.SerialPort serialPort2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button ispDownLoad;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.ComboBox cmbPortStopBits;
        private System.Windows.Forms.ComboBox cmbPortDataBits;
        private System.Windows.Forms.ComboBox cmbPortParity;
        private System.Windows.Forms.ComboBox cmbPortBaudRate;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.Button btnKey7;
        private System.Windows.Forms.Button btnKey6;
        private System.Windows.Forms.Button btnKey5;
        private System.Windows.Forms.Button btnKey4;
        private System.Windows.Forms.Button btnKey3;
        private System.Windows.Forms.Button btnKey2;
        private System.Windows.Forms.Button btnKey1;
        private System.Windows.Forms.Button btnKey0;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.TextBox txtLCD;
        private System.Windows.Forms.Button btnOpenSerial;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Label lbPortName;
        private System.Windows.Forms.Label lbPortBaudRate;
        private System.Windows.Forms.Label lbPortParity;
        private System.Windows.Forms.Label lbDataBits;
        private System.Windows.Forms.Label lbPortStopBits;
        private System.Windows.Forms.StatusStrip ssBottom;
        private System.Windows.Forms.ToolStripStatusLabel tsslblPortInfo;
        private System.Windows.Forms.Button btnClear;
    }
}
