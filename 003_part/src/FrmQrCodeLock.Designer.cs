namespace TrafficConsole
{
    partial class FrmQrCodeLock
    {
        /// <summary>
        /// 必需的设计器变量。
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCardNo = new System.Windows.Forms.Label();
            this.txtCardNo = new System.Windows.Forms.TextBox();
            this.txtAuthorizationCode = new System.Windows.Forms.TextBox();
            this.lblAuthorizationCode = new System.Windows.Forms.Label();
            this.txtStartTime = new System.Windows.Forms.TextBox();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.txtEndTime = new System.Windows.Forms.TextBox();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.txtCutTime = new System.Windows.Forms.TextBox();
            this.lblCutTime = new System.Windows.Forms.Label();
            this.txtBatchNumber = new System.Windows.Forms.TextBox();
            this.lblBatchNumber = new System.Windows.Forms.Label();
            this.txtFlag = new System.Windows.Forms.TextBox();
            this.lblFlag = new System.Windows.Forms.Label();
            this.txtBuildingNo = new System.Windows.Forms.TextBox();
            this.lblBuilding = new System.Windows.Forms.Label();
            this.txtFloorID = new System.Windows.Forms.TextBox();
            this.lblFloorID = new System.Windows.Forms.Label();
            this.txtRoomNo = new System.Windows.Forms.TextBox();
            this.lblRoomNo = new System.Windows.Forms.Label();
            this.txtPassword1 = new System.Windows.Forms.TextBox();
            this.lblPassword1 = new System.Windows.Forms.Label();
            this.txtPassword2 = new System.Windows.Forms.TextBox();
            this.lblPassword2 = new System.Windows.Forms.Label();
            this.txtCreateTime = new System.Windows.Forms.TextBox();
            this.lblCreateTime = new System.Windows.Forms.Label();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.txtExample = new System.Windows.Forms.TextBox();
            this.txtCardData = new System.Windows.Forms.TextBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCardNo
            // 
            this.lblCardNo.AutoSize = true;
            this.lblCardNo.Location = new System.Drawing.Point(12, 75);
            this.lblCardNo.Name = "lblCardNo";
            this.lblCardNo.Size = new System.Drawing.Size(35, 12);
            this.lblCardNo.TabIndex = 0;
            this.lblCardNo.Text = "卡号:";
            // 
            // txtCardNo
            // 
            this.txtCardNo.Location = new System.Drawing.Point(131, 72);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(179, 21);
            this.txtCardNo.TabIndex = 1;
            // 
            // txtAuthorizationCode
            // 
            this.txtAuthorizationCode.Location = new System.Drawing.Point(131, 102);
            this.txtAuthorizationCode.Name = "txtAuthorizationCode";
            this.txtAuthorizationCode.Size = new System.Drawing.Size(179, 21);
            this.txtAuthorizationCode.TabIndex = 3;
            // 
            // lblAuthorizationCode
            // 
            this.lblAuthorizationCode.AutoSize = true;
            this.lblAuthorizationCode.Location = new System.Drawing.Point(12, 102);
            this.lblAuthorizationCode.Name = "lblAuthorizationCode";
            this.lblAuthorizationCode.Size = new System.Drawing.Size(71, 12);
            this.lblAuthorizationCode.TabIndex = 2;
            this.lblAuthorizationCode.Text = "酒店授权号:";
            // 
            // txtStartTime
            // 
            this.txtStartTime.Location = new System.Drawing.Point(131, 162);
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.Size = new System.Drawing.Size(179, 21);
            this.txtStartTime.TabIndex = 5;
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(12, 162);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(59, 12);
            this.lblStartTime.TabIndex = 4;
            this.lblStartTime.Text = "开始时间:";
            // 
            // txtEndTime
            // 
            this.txtEndTime.Location = new System.Drawing.Point(131, 189);
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.Size = new System.Drawing.Size(179, 21);
            this.txtEndTime.TabIndex = 7;
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Location = new System.Drawing.Point(12, 189);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(59, 12);
            this.lblEndTime.TabIndex = 6;
            this.lblEndTime.Text = "结束时间:";
            // 
            // txtCutTime
            // 
            this.txtCutTime.Location = new System.Drawing.Point(131, 216);
            this.txtCutTime.Name = "txtCutTime";
            this.txtCutTime.Size = new System.Drawing.Size(179, 21);
            this.txtCutTime.TabIndex = 9;
            // 
            // lblCutTime
            // 
            this.lblCutTime.AutoSize = true;
            this.lblCutTime.Location = new System.Drawing.Point(12, 216);
            this.lblCutTime.Name = "lblCutTime";
            this.lblCutTime.Size = new System.Drawing.Size(59, 12);
            this.lblCutTime.TabIndex = 8;
            this.lblCutTime.Text = "取电时间:";
            // 
            // txtBatchNumber
            // 
            this.txtBatchNumber.Location = new System.Drawing.Point(131, 243);
            this.txtBatchNumber.Name = "txtBatchNumber";
            this.txtBatchNumber.Size = new System.Drawing.Size(179, 21);
            this.txtBatchNumber.TabIndex = 11;
            // 
            // lblBatchNumber
            // 
            this.lblBatchNumber.AutoSize = true;
            this.lblBatchNumber.Location = new System.Drawing.Point(12, 243);
            this.lblBatchNumber.Name = "lblBatchNumber";
            this.lblBatchNumber.Size = new System.Drawing.Size(47, 12);
            this.lblBatchNumber.TabIndex = 10;
            this.lblBatchNumber.Text = "批次号:";
            // 
            // txtFlag
            // 
            this.txtFlag.Location = new System.Drawing.Point(131, 270);
            this.txtFlag.Name = "txtFlag";
            this.txtFlag.Size = new System.Drawing.Size(179, 21);
            this.txtFlag.TabIndex = 13;
            // 
            // lblFlag
            // 
            this.lblFlag.AutoSize = true;
            this.lblFlag.Location = new System.Drawing.Point(12, 270);
            this.lblFlag.Name = "lblFlag";
            this.lblFlag.Size = new System.Drawing.Size(59, 12);
            this.lblFlag.TabIndex = 12;
            this.lblFlag.Text = "反锁标志:";
            // 
            // txtBuildingNo
            // 
            this.txtBuildingNo.Location = new System.Drawing.Point(131, 299);
            this.txtBuildingNo.Name = "txtBuildingNo";
            this.txtBuildingNo.Size = new System.Drawing.Size(179, 21);
            this.txtBuildingNo.TabIndex = 15;
            // 
            // lblBuilding
            // 
            this.lblBuilding.AutoSize = true;
            this.lblBuilding.Location = new System.Drawing.Point(12, 302);
            this.lblBuilding.Name = "lblBuilding";
            this.lblBuilding.Size = new System.Drawing.Size(35, 12);
            this.lblBuilding.TabIndex = 14;
            this.lblBuilding.Text = "楼座:";
            // 
            // txtFloorID
            // 
            this.txtFloorID.Location = new System.Drawing.Point(131, 326);
            this.txtFloorID.Name = "txtFloorID";
            this.txtFloorID.Size = new System.Drawing.Size(179, 21);
            this.txtFloorID.TabIndex = 17;
            // 
            // lblFloorID
            // 
            this.lblFloorID.AutoSize = true;
            this.lblFloorID.Location = new System.Drawing.Point(12, 329);
            this.lblFloorID.Name = "lblFloorID";
            this.lblFloorID.Size = new System.Drawing.Size(35, 12);
            this.lblFloorID.TabIndex = 16;
            this.lblFloorID.Text = "楼层:";
            // 
            // txtRoomNo
            // 
            this.txtRoomNo.Location = new System.Drawing.Point(131, 353);
            this.txtRoomNo.Name = "txtRoomNo";
            this.txtRoomNo.Size = new System.Drawing.Size(179, 21);
            this.txtRoomNo.TabIndex = 19;
            // 
            // lblRoomNo
            // 
            this.lblRoomNo.AutoSize = true;
            this.lblRoomNo.Location = new System.Drawing.Point(12, 356);
            this.lblRoomNo.Name = "lblRoomNo";
            this.lblRoomNo.Size = new System.Drawing.Size(35, 12);
            this.lblRoomNo.TabIndex = 18;
            this.lblRoomNo.Text = "房号:";
            // 
            // txtPassword1
            // 
            this.txtPassword1.Location = new System.Drawing.Point(131, 380);
            this.txtPassword1.Name = "txtPassword1";
            this.txtPassword1.Size = new System.Drawing.Size(179, 21);
            this.txtPassword1.TabIndex = 21;
            // 
            // lblPassword1
            // 
            this.lblPassword1.AutoSize = true;
            this.lblPassword1.Location = new System.Drawing.Point(12, 383);
            this.lblPassword1.Name = "lblPassword1";
            this.lblPassword1.Size = new System.Drawing.Size(89, 12);
            this.lblPassword1.TabIndex = 20;
            this.lblPassword1.Text = "酒店门锁密码1:";
            // 
            // txtPassword2
            // 
            this.txtPassword2.Location = new System.Drawing.Point(131, 407);
            this.txtPassword2.Name = "txtPassword2";
            this.txtPassword2.Size = new System.Drawing.Size(179, 21);
            this.txtPassword2.TabIndex = 23;
            // 
            // lblPassword2
            // 
            this.lblPassword2.AutoSize = true;
            this.lblPassword2.Location = new System.Drawing.Point(12, 410);
            this.lblPassword2.Name = "lblPassword2";
            this.lblPassword2.Size = new System.Drawing.Size(89, 12);
            this.lblPassword2.TabIndex = 22;
            this.lblPassword2.Text = "酒店门锁密码2:";
            // 
            // txtCreateTime
            // 
            this.txtCreateTime.Location = new System.Drawing.Point(131, 129);
            this.txtCreateTime.Name = "txtCreateTime";
            this.txtCreateTime.Size = new System.Drawing.Size(179, 21);
            this.txtCreateTime.TabIndex = 25;
            // 
            // lblCreateTime
            // 
            this.lblCreateTime.AutoSize = true;
            this.lblCreateTime.Location = new System.Drawing.Point(12, 129);
            this.lblCreateTime.Name = "lblCreateTime";
            this.lblCreateTime.Size = new System.Drawing.Size(59, 12);
            this.lblCreateTime.TabIndex = 24;
            this.lblCreateTime.Text = "制卡时间:";
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new System.Drawing.Point(534, 440);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(119, 23);
            this.btnGenerate.TabIndex = 26;
            this.btnGenerate.Text = "生成二维码";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // txtExample
            // 
            this.txtExample.Location = new System.Drawing.Point(131, 14);
            this.txtExample.Multiline = true;
            this.txtExample.Name = "txtExample";
            this.txtExample.Size = new System.Drawing.Size(847, 23);
            this.txtExample.TabIndex = 27;
            this.txtExample.Text = "C01|M65500|S2015-04-21 15:10:00|I2015-04-21 15:15:00|O2015-04-25 12:00:00|J2015-" +
                "04-25 12:00:00|Y01|X01|B01|F03|R318|N02109888|D02109899";
            // 
            // txtCardData
            // 
            this.txtCardData.Location = new System.Drawing.Point(131, 43);
            this.txtCardData.Multiline = true;
            this.txtCardData.Name = "txtCardData";
            this.txtCardData.Size = new System.Drawing.Size(847, 23);
            this.txtCardData.TabIndex = 28;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(12, 442);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(485, 21);
            this.txtTitle.TabIndex = 29;
            this.txtTitle.Text = "HotelName:【测】示例酒店一号店|RoomNo:102|PrintDate:2015-04-15 19:08:35";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 30;
            this.label1.Text = "格式:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 12);
            this.label2.TabIndex = 31;
            this.label2.Text = "根据输入生成:";
            // 
            // FrmQrCodeLock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(985, 496);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.txtCardData);
            this.Controls.Add(this.txtExample);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.txtCreateTime);
            this.Controls.Add(this.lblCreateTime);
            this.Controls.Add(this.txtPassword2);
            this.Controls.Add(this.lblPassword2);
            this.Controls.Add(this.txtPassword1);
            this.Controls.Add(this.lblPassword1);
            this.Controls.Add(this.txtRoomNo);
            this.Controls.Add(this.lblRoomNo);
            this.Controls.Add(this.txtFloorID);
            this.Controls.Add(this.lblFloorID);
            this.Controls.Add(this.txtBuildingNo);
            this.Controls.Add(this.lblBuilding);
            this.Controls.Add(this.txtFlag);
            this.Controls.Add(this.lblFlag);
            this.Controls.Add(this.txtBatchNumber);
            this.Controls.Add(this.lblBatchNumber);
            this.Controls.Add(this.txtCutTime);
            this.Controls.Add(this.lblCutTime);
            this.Controls.Add(this.txtEndTime);
            this.Controls.Add(this.lblEndTime);
            this.Controls.Add(this.txtStartTime);
            this.Controls.Add(this.lblStartTime);
            this.Controls.Add(this.txtAuthorizationCode);
            this.Controls.Add(this.lblAuthorizationCode);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.lblCardNo);
            this.Name = "FrmQrCodeLock";
            this.Text = "FrmQrCodeLock";
            this.Load += new System.EventHandler(this.FrmQrCodeLock_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCardNo;
        private System.Windows.Forms.TextBox txtCardNo;
        private System.Windows.Forms.TextBox txtAuthorizationCode;
        private System.Windows.Forms.Label lblAuthorizationCode;
        private System.Windows.Forms.TextBox txtStartTime;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.TextBox txtEndTime;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.TextBox txtCutTime;
        private System.Windows.Forms.Label lblCutTime;
        private System.Windows.Forms.TextBox txtBatchNumber;
        private System.Windows.Forms.Label lblBatchNumber;
        private System.Windows.Forms.TextBox txtFlag;
        private System.Windows.Forms.Label lblFlag;
        private System.Windows.Forms.TextBox txtBuildingNo;
        private System.Windows.Forms.Label lblBuilding;
        private System.Windows.Forms.TextBox txtFloorID;
        private System.Windows.Forms.Label lblFloorID;
        private System.Windows.Forms.TextBox txtRoomNo;
        private System.Windows.Forms.Label lblRoomNo;
        private System.Windows.Forms.TextBox txtPassword1;
        private System.Windows.Forms.Label lblPassword1;
        private System.Windows.Forms.TextBox txtPassword2;
        private System.Windows.Forms.Label lblPassword2;
        private System.Windows.Forms.TextBox txtCreateTime;
        private System.Windows.Forms.Label lblCreateTime;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.TextBox txtExample;
        private System.Windows.Forms.TextBox txtCardData;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
