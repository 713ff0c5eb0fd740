namespace DebguTools
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFpga = new System.Windows.Forms.Label();
            this.textBoxFpga = new System.Windows.Forms.TextBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonBoard = new System.Windows.Forms.Button();
            this.labelBoard = new System.Windows.Forms.Label();
            this.checkBoxCW = new System.Windows.Forms.CheckBox();
            this.checkBoxPllEn = new System.Windows.Forms.CheckBox();
            this.checkBoxInvFire = new System.Windows.Forms.CheckBox();
            this.checkBoxPllSelect = new System.Windows.Forms.CheckBox();
            this.labelFreq = new System.Windows.Forms.Label();
            this.numericFreq = new System.Windows.Forms.NumericUpDown();
            this.labelPatternLen = new System.Windows.Forms.Label();
            this.numericPatternLen = new System.Windows.Forms.NumericUpDown();
            this.labelPatternLen2 = new System.Windows.Forms.Label();
            this.numericPatternLen2 = new System.Windows.Forms.NumericUpDown();
            this.buttonSetup = new System.Windows.Forms.Button();
            this.labelChannel = new System.Windows.Forms.Label();
            this.numericChannel = new System.Windows.Forms.NumericUpDown();
            this.labelDelay = new System.Windows.Forms.Label();
            this.numericDelay = new System.Windows.Forms.NumericUpDown();
            this.labelDutyType = new System.Windows.Forms.Label();
            this.numericDutyType = new System.Windows.Forms.NumericUpDown();
            this.labelDutyDelay = new System.Windows.Forms.Label();
            this.numericDutyDelay = new System.Windows.Forms.NumericUpDown();
            this.girdDisp1 = new DebguTools.GirdDisp();
            this.buttonSetChannel = new System.Windows.Forms.Button();
            this.buttonSetAll = new System.Windows.Forms.Button();
            this.checkBoxFire = new System.Windows.Forms.CheckBox();
            this.checkBoxReset = new System.Windows.Forms.CheckBox();
            this.checkBoxTR = new System.Windows.Forms.CheckBox();
            this.checkBoxPulser = new System.Windows.Forms.CheckBox();
            this.checkBoxMaxCurrent = new System.Windows.Forms.CheckBox();
            this.checkedListBoxTR = new System.Windows.Forms.CheckedListBox();
            this.buttonSetTR = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numericFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPatternLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPatternLen2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDutyType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDutyDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFpga
            // 
            this.labelFpga.AutoSize = true;
            this.labelFpga.Location = new System.Drawing.Point(12, 15);
            this.labelFpga.Name = "labelFpga";
            this.labelFpga.Text = "FPGA bit file";
            // 
            // textBoxFpga
            // 
            this.textBoxFpga.Location = new System.Drawing.Point(100, 12);
            this.textBoxFpga.Name = "textBoxFpga";
            this.textBoxFpga.Size = new System.Drawing.Size(260, 20);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(370, 10);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(90, 23);
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(470, 15);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Text = "Not connected";
            // 
            // buttonBoard
            // 
            this.buttonBoard.Location = new System.Drawing.Point(12, 40);
            this.buttonBoard.Name = "buttonBoard";
            this.buttonBoard.Size = new System.Drawing.Size(90, 23);
            this.buttonBoard.Text = "Board ID";
            this.buttonBoard.Click += new System.EventHandler(this.buttonBoard_Click);
            // 
            // labelBoard
            // 
            this.labelBoard.AutoSize = true;
            this.labelBoard.Location = new System.Drawing.Point(110, 45);
            this.labelBoard.Name = "labelBoard";
            // 
            // checkBoxCW
            // 
            this.checkBoxCW.AutoSize = true;
            this.checkBoxCW.Location = new System.Drawing.Point(12, 75);
            this.checkBoxCW.Name = "checkBoxCW";
            this.checkBoxCW.Text = "CW";
            // 
            // checkBoxPllEn
            // 
            this.checkBoxPllEn.AutoSize = true;
            this.checkBoxPllEn.Location = new System.Drawing.Point(80, 75);
            this.checkBoxPllEn.Name = "checkBoxPllEn";
            this.checkBoxPllEn.Text = "PLL enable";
            // 
            // checkBoxInvFire
            // 
            this.checkBoxInvFire.AutoSize = true;
            this.checkBoxInvFire.Location = new System.Drawing.Point(180, 75);
            this.checkBoxInvFire.Name = "checkBoxInvFire";
            this.checkBoxInvFire.Text = "Invert fire";
            // 
            // checkBoxPllSelect
            // 
            this.checkBoxPllSelect.AutoSize = true;
            this.checkBoxPllSelect.Location = new System.Drawing.Point(290, 75);
            this.checkBoxPllSelect.Name = "checkBoxPllSelect";
            this.checkBoxPllSelect.Text = "External PLL";
            // 
            // labelFreq
            // 
            this.labelFreq.AutoSize = true;
            this.labelFreq.Location = new System.Drawing.Point(12, 108);
            this.labelFreq.Name = "labelFreq";
            this.labelFreq.Text = "Freq (MHz)";
            // 
            // numericFreq
            // 
            this.numericFreq.DecimalPlaces = 2;
            this.numericFreq.Location = new System.Drawing.Point(90, 105);
            this.numericFreq.Name = "numericFreq";
            this.numericFreq.Size = new System.Drawing.Size(70, 20);
            this.numericFreq.Value = new decimal(new int[] { 40, 0, 0, 0});
            // 
            // labelPatternLen
            // 
            this.labelPatternLen.AutoSize = true;
            this.labelPatternLen.Location = new System.Drawing.Point(170, 108);
            this.labelPatternLen.Name = "labelPatternLen";
            this.labelPatternLen.Text = "Pattern len";
            // 
            // numericPatternLen
            // 
            this.numericPatternLen.Maximum = new decimal(new int[] { 64, 0, 0, 0});
            this.numericPatternLen.Minimum = new decimal(new int[] { 1, 0, 0, 0});
            this.numericPatternLen.Location = new System.Drawing.Point(240, 105);
            this.numericPatternLen.Name = "numericPatternLen";
            this.numericPatternLen.Size = new System.Drawing.Size(50, 20);
            this.numericPatternLen.Value = new decimal(new int[] { 4, 0, 0, 0});
            // 
            // labelPatternLen2
            // 
            this.labelPatternLen2.AutoSize = true;
            this.labelPatternLen2.Location = new System.Drawing.Point(300, 108);
            this.labelPatternLen2.Name = "labelPatternLen2";
            this.labelPatternLen2.Text = "Pattern len 2";
            // 
            // numericPatternLen2
            // 
            this.numericPatternLen2.Maximum = new decimal(new int[] { 64, 0, 0, 0});
            this.numericPatternLen2.Minimum = new decimal(new int[] { 1, 0, 0, 0});
            this.numericPatternLen2.Location = new System.Drawing.Point(380, 105);
            this.numericPatternLen2.Name = "numericPatternLen2";
            this.numericPatternLen2.Size = new System.Drawing.Size(50, 20);
            this.numericPatternLen2.Value = new decimal(new int[] { 4, 0, 0, 0});
            this.numericPatternLen2.ValueChanged += new System.EventHandler(this.numericPatternLen2_ValueChanged);
            // 
            // buttonSetup
            // 
            this.buttonSetup.Location = new System.Drawing.Point(450, 103);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(90, 23);
            this.buttonSetup.Text = "Setup";
            this.buttonSetup.Click += new System.EventHandler(this.buttonSetup_Click);
            // 
            // labelChannel
            // 
            this.labelChannel.AutoSize = true;
            this.labelChannel.Location = new System.Drawing.Point(12, 143);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Text = "Channel";
            // 
            // numericChannel
            // 
            this.numericChannel.Maximum = new decimal(new int[] { 7, 0, 0, 0});
            this.numericChannel.Location = new System.Drawing.Point(70, 140);
            this.numericChannel.Name = "numericChannel";
            this.numericChannel.Size = new System.Drawing.Size(40, 20);
            this.numericChannel.ValueChanged += new System.EventHandler(this.numericChannel_ValueChanged);
            // 
            // labelDelay
            // 
            this.labelDelay.AutoSize = true;
            this.labelDelay.Location = new System.Drawing.Point(120, 143);
            this.labelDelay.Name = "labelDelay";
            this.labelDelay.Text = "Delay";
            // 
            // numericDelay
            // 
            this.numericDelay.Maximum = new decimal(new int[] { 131071, 0, 0, 0});
            this.numericDelay.Location = new System.Drawing.Point(160, 140);
            this.numericDelay.Name = "numericDelay";
            this.numericDelay.Size = new System.Drawing.Size(70, 20);
            // 
            // labelDutyType
            // 
            this.labelDutyType.AutoSize = true;
            this.labelDutyType.Location = new System.Drawing.Point(240, 143);
            this.labelDutyType.Name = "labelDutyType";
            this.labelDutyType.Text = "Duty type";
            // 
            // numericDutyType
            // 
            this.numericDutyType.Maximum = new decimal(new int[] { 4095, 0, 0, 0});
            this.numericDutyType.Location = new System.Drawing.Point(300, 140);
            this.numericDutyType.Name = "numericDutyType";
            this.numericDutyType.Size = new System.Drawing.Size(60, 20);
            // 
            // labelDutyDelay
            // 
            this.labelDutyDelay.AutoSize = true;
            this.labelDutyDelay.Location = new System.Drawing.Point(370, 143);
            this.labelDutyDelay.Name = "labelDutyDelay";
            this.labelDutyDelay.Text = "Duty delay";
            // 
            // numericDutyDelay
            // 
            this.numericDutyDelay.Maximum = new decimal(new int[] { 7, 0, 0, 0});
            this.numericDutyDelay.Location = new System.Drawing.Point(440, 140);
            this.numericDutyDelay.Name = "numericDutyDelay";
            this.numericDutyDelay.Size = new System.Drawing.Size(40, 20);
            // 
            // girdDisp1
            // 
            this.girdDisp1.BackColor = System.Drawing.Color.Black;
            this.girdDisp1.DarkGardColor = System.Drawing.Color.Gray;
            this.girdDisp1.GardColor = System.Drawing.Color.DarkSlateGray;
            this.girdDisp1.Location = new System.Drawing.Point(12, 170);
            this.girdDisp1.Name = "girdDisp1";
            this.girdDisp1.Size = new System.Drawing.Size(560, 145);
            this.girdDisp1.GirdNumber = 4;
            this.girdDisp1.LineColor = System.Drawing.Color.Lime;
            // 
            // buttonSetChannel
            // 
            this.buttonSetChannel.Location = new System.Drawing.Point(12, 325);
            this.buttonSetChannel.Name = "buttonSetChannel";
            this.buttonSetChannel.Size = new System.Drawing.Size(90, 23);
            this.buttonSetChannel.Text = "Set channel";
            this.buttonSetChannel.Click += new System.EventHandler(this.buttonSetChannel_Click);
            // 
            // buttonSetAll
            // 
            this.buttonSetAll.Location = new System.Drawing.Point(110, 325);
            this.buttonSetAll.Name = "buttonSetAll";
            this.buttonSetAll.Size = new System.Drawing.Size(90, 23);
            this.buttonSetAll.Text = "Set all";
            this.buttonSetAll.Click += new System.EventHandler(this.buttonSetAll_Click);
            // 
            // checkBoxFire
            // 
            this.checkBoxFire.AutoSize = true;
            this.checkBoxFire.Location = new System.Drawing.Point(12, 360);
            this.checkBoxFire.Name = "checkBoxFire";
            this.checkBoxFire.Text = "Fire";
            this.checkBoxFire.CheckedChanged += new System.EventHandler(this.checkBoxFire_CheckedChanged);
            // 
            // checkBoxReset
            // 
            this.checkBoxReset.AutoSize = true;
            this.checkBoxReset.Location = new System.Drawing.Point(80, 360);
            this.checkBoxReset.Name = "checkBoxReset";
            this.checkBoxReset.Text = "Reset";
            this.checkBoxReset.CheckedChanged += new System.EventHandler(this.checkBoxReset_CheckedChanged);
            // 
            // checkBoxTR
            // 
            this.checkBoxTR.AutoSize = true;
            this.checkBoxTR.Location = new System.Drawing.Point(150, 360);
            this.checkBoxTR.Name = "checkBoxTR";
            this.checkBoxTR.Text = "TR on";
            this.checkBoxTR.CheckedChanged += new System.EventHandler(this.checkBoxTR_CheckedChanged);
            // 
            // checkBoxPulser
            // 
            this.checkBoxPulser.AutoSize = true;
            this.checkBoxPulser.Location = new System.Drawing.Point(220, 360);
            this.checkBoxPulser.Name = "checkBoxPulser";
            this.checkBoxPulser.Text = "Pulser";
            this.checkBoxPulser.CheckedChanged += new System.EventHandler(this.checkBoxPulser_CheckedChanged);
            // 
            // checkBoxMaxCurrent
            // 
            this.checkBoxMaxCurrent.AutoSize = true;
            this.checkBoxMaxCurrent.Location = new System.Drawing.Point(290, 360);
            this.checkBoxMaxCurrent.Name = "checkBoxMaxCurrent";
            this.checkBoxMaxCurrent.Text = "Max current";
            this.checkBoxMaxCurrent.CheckedChanged += new System.EventHandler(this.checkBoxMaxCurrent_CheckedChanged);
            // 
            // checkedListBoxTR
            // 
            this.checkedListBoxTR.CheckOnClick = true;
            this.checkedListBoxTR.Items.AddRange(new object[] {
            "CH0",
            "CH1",
            "CH2",
            "CH3",
            "CH4",
            "CH5",
            "CH6",
            "CH7"});
            this.checkedListBoxTR.Location = new System.Drawing.Point(480, 325);
            this.checkedListBoxTR.Name = "checkedListBoxTR";
            this.checkedListBoxTR.Size = new System.Drawing.Size(90, 124);
            // 
            // buttonSetTR
            // 
            this.buttonSetTR.Location = new System.Drawing.Point(480, 455);
            this.buttonSetTR.Name = "buttonSetTR";
            this.buttonSetTR.Size = new System.Drawing.Size(90, 23);
            this.buttonSetTR.Text = "Set TR";
            this.buttonSetTR.Click += new System.EventHandler(this.buttonSetTR_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(12, 395);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(90, 23);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(110, 395);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(90, 23);
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "XML files|*.xml";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "XML files|*.xml";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 490);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonSetTR);
            this.Controls.Add(this.checkedListBoxTR);
            this.Controls.Add(this.checkBoxMaxCurrent);
            this.Controls.Add(this.checkBoxPulser);
            this.Controls.Add(this.checkBoxTR);
            this.Controls.Add(this.checkBoxReset);
            this.Controls.Add(this.checkBoxFire);
            this.Controls.Add(this.buttonSetAll);
            this.Controls.Add(this.buttonSetChannel);
            this.Controls.Add(this.girdDisp1);
            this.Controls.Add(this.numericDutyDelay);
            this.Controls.Add(this.labelDutyDelay);
            this.Controls.Add(this.numericDutyType);
            this.Controls.Add(this.labelDutyType);
            this.Controls.Add(this.numericDelay);
            this.Controls.Add(this.labelDelay);
            this.Controls.Add(this.numericChannel);
            this.Controls.Add(this.labelChannel);
            this.Controls.Add(this.buttonSetup);
            this.Controls.Add(this.numericPatternLen2);
            this.Controls.Add(this.labelPatternLen2);
            this.Controls.Add(this.numericPatternLen);
            this.Controls.Add(this.labelPatternLen);
            this.Controls.Add(this.numericFreq);
            this.Controls.Add(this.labelFreq);
            this.Controls.Add(this.checkBoxPllSelect);
            this.Controls.Add(this.checkBoxInvFire);
            this.Controls.Add(this.checkBoxPllEn);
            this.Controls.Add(this.checkBoxCW);
            this.Controls.Add(this.labelBoard);
            this.Controls.Add(this.buttonBoard);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.textBoxFpga);
            this.Controls.Add(this.labelFpga);
            this.Name = "Form1";
            this.Text = "DebugTools";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numericFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPatternLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPatternLen2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDutyType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDutyDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelFpga;
        private System.Windows.Forms.TextBox textBoxFpga;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonBoard;
        private System.Windows.Forms.Label labelBoard;
        private System.Windows.Forms.CheckBox checkBoxCW;
        private System.Windows.Forms.CheckBox checkBoxPllEn;
        private System.Windows.Forms.CheckBox checkBoxInvFire;
        private System.Windows.Forms.CheckBox checkBoxPllSelect;
        private System.Windows.Forms.Label labelFreq;
        private System.Windows.Forms.NumericUpDown numericFreq;
        private System.Windows.Forms.Label labelPatternLen;
        private System.Windows.Forms.NumericUpDown numericPatternLen;
        private System.Windows.Forms.Label labelPatternLen2;
        private System.Windows.Forms.NumericUpDown numericPatternLen2;
        private System.Windows.Forms.Button buttonSetup;
        private System.Windows.Forms.Label labelChannel;
        private System.Windows.Forms.NumericUpDown numericChannel;
        private System.Windows.Forms.Label labelDelay;
        private System.Windows.Forms.NumericUpDown numericDelay;
        private System.Windows.Forms.Label labelDutyType;
        private System.Windows.Forms.NumericUpDown numericDutyType;
        private System.Windows.Forms.Label labelDutyDelay;
        private System.Windows.Forms.NumericUpDown numericDutyDelay;
        private DebguTools.GirdDisp girdDisp1;
        private System.Windows.Forms.Button buttonSetChannel;
        private System.Windows.Forms.Button buttonSetAll;
        private System.Windows.Forms.CheckBox checkBoxFire;
        private System.Windows.Forms.CheckBox checkBoxReset;
        private System.Windows.Forms.CheckBox checkBoxTR;
        private System.Windows.Forms.CheckBox checkBoxPulser;
        private System.Windows.Forms.CheckBox checkBoxMaxCurrent;
        private System.Windows.Forms.CheckedListBox checkedListBoxTR;
        private System.Windows.Forms.Button buttonSetTR;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
