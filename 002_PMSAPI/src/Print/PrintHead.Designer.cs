namespace PMSAPI.Print
{
    partial class PrintHead
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.titlePanel = new System.Windows.Forms.Panel();
            this.maintitleLabel = new System.Windows.Forms.Label();
            this.logoPanel = new System.Windows.Forms.Panel();
            this.subtitlePanel = new System.Windows.Forms.Panel();
            this.subtitleLabel = new System.Windows.Forms.Label();
            this.titlePanel.SuspendLayout();
            this.subtitlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titlePanel
            // 
            this.titlePanel.Controls.Add(this.maintitleLabel);
            this.titlePanel.Controls.Add(this.logoPanel);
            this.titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titlePanel.Location = new System.Drawing.Point(0, 10);
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Size = new System.Drawing.Size(560, 60);
            this.titlePanel.TabIndex = 0;
            // 
            // maintitleLabel
            // 
            this.maintitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.maintitleLabel.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.maintitleLabel.Location = new System.Drawing.Point(60, 0);
            this.maintitleLabel.Name = "maintitleLabel";
            this.maintitleLabel.Size = new System.Drawing.Size(500, 60);
            this.maintitleLabel.TabIndex = 1;
            this.maintitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // logoPanel
            // 
            this.logoPanel.BackgroundImage = global::PMSAPI.Properties.Resources.logo_j;
            this.logoPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.logoPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.logoPanel.Location = new System.Drawing.Point(0, 0);
            this.logoPanel.Name = "logoPanel";
            this.logoPanel.Size = new System.Drawing.Size(60, 60);
            this.logoPanel.TabIndex = 0;
            // 
            // subtitlePanel
            // 
            this.subtitlePanel.Controls.Add(this.subtitleLabel);
            this.subtitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.subtitlePanel.Location = new System.Drawing.Point(0, 70);
            this.subtitlePanel.Name = "subtitlePanel";
            this.subtitlePanel.Size = new System.Drawing.Size(560, 36);
            this.subtitlePanel.TabIndex = 1;
            this.subtitlePanel.VisibleChanged += new System.EventHandler(this.subtitlePanel_VisibleChanged);
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subtitleLabel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.subtitleLabel.Location = new System.Drawing.Point(0, 0);
            this.subtitleLabel.Name = "subtitleLabel";
            this.subtitleLabel.Size = new System.Drawing.Size(560, 36);
            this.subtitleLabel.TabIndex = 0;
            this.subtitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PrintHead
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.subtitlePanel);
            this.Controls.Add(this.titlePanel);
            this.Name = "PrintHead";
            this.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.Size = new System.Drawing.Size(560, 116);
            this.titlePanel.ResumeLayout(false);
            this.subtitlePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel titlePanel;
        private System.Windows.Forms.Label maintitleLabel;
        private System.Windows.Forms.Panel logoPanel;
        private System.Windows.Forms.Panel subtitlePanel;
        private System.Windows.Forms.Label subtitleLabel;
    }
}
