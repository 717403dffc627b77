/*
 * Implements a custom modal message dialog as a Form. Every static Show overload funnels into
 * ShowFORM, which fills in defaults, configures a new instance, lays it out with UpdateForm, shows
 * it modally and returns the chosen result and the checkbox state in an AppBoxResult. UpdateForm
 * turns the Buttons, Icon and DefaultButton settings into button captions, a preset DialogResult,
 * an icon image and a sized window, and it must run before display; the Load handler runs it only
 * if it has not already run. When Timeout is positive, Load starts a background thread that counts
 * down once a second on the default button's caption and then invokes that button's click handler.
 * The class's own DialogResult, Icon and FormClosing members hide the Form members of the same
 * name, so each click handler closes the form explicitly and the real Form closing event is
 * relayed to the class's own event.
 */
namespace System.Windows.Forms
{
    using Snail; 
    using Snail.Winapi; 
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Threading;
    using System.Drawing;

    /// <summary>
    /// 应用程序消息对话框。
    /// </summary>
    public class AppMessageBox : Form
    {
        //  Methods
        //  ===============================================

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only on the managed-disposal path; when
            // disposing is false, managed objects are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs in both cases and tears down the form together with its child
            // controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.按钮1 = new Button();
            this.消息面板 = new Panel();
            this.消息图标 = new PictureBox();
            this.消息文本 = new Label();
            this.按钮2 = new Button();
            this.按钮3 = new Button();
            this.控制面板 = new Panel();
            this.复选框 = new CheckBox();
            this.按钮面板1 = new Panel();
            this.按钮面板2 = new Panel();
            this.按钮面板3 = new Panel();
            this.消息面板.SuspendLayout();
            ((ISupportInitialize)this.消息图标).BeginInit();
            this.控制面板.SuspendLayout();
            this.按钮面板1.SuspendLayout();
            this.按钮面板2.SuspendLayout();
            this.按钮面板3.SuspendLayout();
            base.SuspendLayout();
            this.按钮1.Location = new Point(0, 10);
            this.按钮1.Name = "按钮1";
            this.按钮1.Size = new Size(0x4b, 0x1c);
            this.按钮1.TabIndex = 0;
            this.按钮1.Text = "按钮1";
            this.按钮1.UseVisualStyleBackColor = true;
            this.按钮1.Click += new EventHandler(this.button1_Click);
            this.消息面板.BackColor = Color.White;
            this.消息面板.Controls.Add(this.消息图标);
            this.消息面板.Controls.Add(this.消息文本);
            this.消息面板.Dock = DockStyle.Fill;
            this.消息面板.Location = new Point(0, 0);
            this.消息面板.Name = "消息面板";
            this.消息面板.Size = new Size(0x173, 0x44);
            this.消息面板.TabIndex = 5;
            this.消息图标.Location = new Point(15, 15);
            this.消息图标.Name = "消息图标";
            this.消息图标.Size = new Size(0, 0);
            this.消息图标.SizeMode = PictureBoxSizeMode.AutoSize;
            this.消息图标.TabIndex = 5;
            this.消息图标.TabStop = false;
            this.消息文本.AutoSize = true;
            this.消息文本.BackColor = Color.Transparent;
            this.消息文本.Location = new Point(10, 20);
            this.消息文本.Name = "消息文本";
            this.消息文本.Size = new Size(0, 12);
            this.消息文本.TabIndex = 4;
            this.按钮2.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.按钮2.Location = new Point(0, 10);
            this.按钮2.Name = "按钮2";
            this.按钮2.Size = new Size(0x4b, 0x1c);
            this.按钮2.TabIndex = 1;
            this.按钮2.Text = "按钮2";
            this.按钮2.UseVisualStyleBackColor = true;
            this.按钮2.Click += new EventHandler(this.button2_Click);
            this.按钮3.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.按钮3.Location = new Point(0, 10);
            this.按钮3.Name = "按钮3";
            this.按钮3.Size = new Size(0x4b, 0x1c);
            this.按钮3.TabIndex = 2;
            this.按钮3.Text = "按钮3";
            this.按钮3.UseVisualStyleBackColor = true;
            this.按钮3.Click += new EventHandler(this.button3_Click);
            this.控制面板.Controls.Add(this.复选框);
            this.控制面板.Controls.Add(this.按钮面板1);
            this.控制面板.Controls.Add(this.按钮面板2);
            this.控制面板.Controls.Add(this.按钮面板3);
            this.控制面板.Dock = DockStyle.Bottom;
            this.控制面板.Location = new Point(0, 0x44);
            this.控制面板.Name = "控制面板";
            this.控制面板.Size = new Size(0x173, 0x30);
            this.控制面板.TabIndex = 6;
            this.复选框.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.复选框.AutoSize = true;
            this.复选框.Location = new Point(15, 0x18);
            this.复选框.Name = "复选框";
            this.复选框.Size = new Size(15, 14);
            this.复选框.TabIndex = 3;
            this.复选框.UseVisualStyleBackColor = true;
            this.复选框.Visible = false;
            this.按钮面板1.Controls.Add(this.按钮1);
            this.按钮面板1.Dock = DockStyle.Right;
            this.按钮面板1.Location = new Point(0x74, 0);
            this.按钮面板1.Name = "按钮面板1";
            this.按钮面板1.Size = new Size(0x55, 0x30);
            this.按钮面板1.TabIndex = 4;
            this.按钮面板2.Controls.Add(this.按钮2);
            this.按钮面板2.Dock = DockStyle.Right;
            this.按钮面板2.Location = new Point(0xc9, 0);
            this.按钮面板2.Name = "按钮面板2";
            this.按钮面板2.Size = new Size(0x55, 0x30);
            this.按钮面板2.TabIndex = 6;
            this.按钮面板3.Controls.Add(this.按钮3);
            this.按钮面板3.Dock = DockStyle.Right;
            this.按钮面板3.Location = new Point(0x11e, 0);
            this.按钮面板3.Name = "按钮面板3";
            this.按钮面板3.Size = new Size(0x55, 0x30);
            this.按钮面板3.TabIndex = 5;
            base.ClientSize = new Size(0x173, 0x74);
            base.Controls.Add(this.消息面板);
            base.Controls.Add(this.控制面板);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "System.Windows.Forms.AppMessageBox";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Load += new EventHandler(this.AppMessageBox_Load);
            this.消息面板.ResumeLayout(false);
            this.消息面板.PerformLayout();
            ((ISupportInitialize)this.消息图标).EndInit();
            this.控制面板.ResumeLayout(false);
            this.控制面板.PerformLayout();
            this.按钮面板1.ResumeLayout(false);
            this.按钮面板2.ResumeLayout(false);
            this.按钮面板3.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the controls, then stores the defaults: OK buttons, no icon and Button1 as the
        /// default button. Nothing visible changes until UpdateForm runs.
        /// </summary>
        public AppMessageBox()
        {
            this.InitializeComponent();
            // Assigns this class's own Icon property, a MessageBoxIcon, not Form.Icon; UpdateForm
            // sets the window icon separately through base.Icon.
            this.Icon = MessageBoxIcon.None;
            this.Buttons = MessageBoxButtons.OK;
            this.DefaultButton = MessageBoxDefaultButton.Button1;
            // The handler is attached to the base Form closing event because this class declares
            // its own FormClosing event that hides Form.FormClosing; AppMessageBox_FormClosing
            // relays each base event to it.
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AppMessageBox_FormClosing);
        }

        /// <summary>
        /// Runs on every close path: a button click, the title bar close box, or the automatic
        /// click at the end of the countdown.
        /// </summary>
        private void AppMessageBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Forwards the original sender and the same FormClosingEventArgs instance, so
            // subscribers of the class's own event see exactly what the base form raised.
            if (this.FormClosing != null)
            {
                this.FormClosing(sender, e);
            }
            // runThread is assigned only when Load started a countdown, so with Timeout zero or
            // below nothing is passed to Universal.ThreadExt.Abort.
            if (runThread != null)
            {
                Universal.ThreadExt.Abort(runThread);
            }
        }

        /// <summary>
        /// Load is the last point before the dialog becomes visible, so both the layout and the
        /// countdown start are decided here.
        /// </summary>
        private void AppMessageBox_Load(object sender, EventArgs e)
        {
            // _isupdate is set inside UpdateForm. ShowFORM always calls UpdateForm before
            // ShowDialog, so this call is reached only for an instance that is built and shown
            // directly without that step.
            if (this._isupdate == false)
            {
                this.UpdateForm();
            }
            // A Timeout of zero or below starts no thread, and the dialog stays open until a
            // button or the close box is used.
            if (this.Timeout > 0)
            {
                // The countdown runs on its own thread because run sleeps one second per tick;
                // that thread reaches the controls through the Universal synchronize helpers.
                runThread = new Thread(run);
                runThread.Start();
            }
        }

        /// <summary>
        /// The designer places button 1's panel furthest left of the right-docked button panels.
        /// Its meaning depends on Buttons and matches the first caption UpdateForm assigns, for
        /// example 终止 for AbortRetryIgnore gives Abort.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // These cases must mirror the Buttons switch in UpdateForm. OK and any value not
            // listed fall to default and give OK.
            switch (this.Buttons)
            {
                case MessageBoxButtons.OKCancel:
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                    this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                    break;

                case MessageBoxButtons.YesNoCancel:
                    this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                    break;

                case MessageBoxButtons.YesNo:
                    this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                    break;

                case MessageBoxButtons.RetryCancel:
                    this.DialogResult = System.Windows.Forms.DialogResult.Retry;
                    break;

                default:
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    break;
            }
            // Close is required because the DialogResult set above is this class's own property.
            // It hides Form.DialogResult, so assigning it does not end ShowDialog.
            base.Close();
        }

        /// <summary>
        /// Button 2 is visible for every Buttons value except OK. Its result follows the second
        /// caption UpdateForm assigns, for example 否 under YesNo gives No.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            switch (this.Buttons)
            {
                case MessageBoxButtons.OKCancel:
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                    this.DialogResult = System.Windows.Forms.DialogResult.Retry;
                    break;

                case MessageBoxButtons.YesNoCancel:
                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                    break;

                case MessageBoxButtons.YesNo:
                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                    break;

                case MessageBoxButtons.RetryCancel:
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;

                // For OK buttons, button 2's panel is hidden. None is reached here when the
                // countdown clicks it because DefaultButton is Button2.
                default:
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    break;
            }
            // Close also fires AppMessageBox_FormClosing, which relays the event and hands any
            // countdown thread to Universal.ThreadExt.Abort.
            base.Close();
        }

        /// <summary>
        /// Button 3 is shown only for AbortRetryIgnore and YesNoCancel, where it gives Ignore or
        /// Cancel respectively.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            switch (this.Buttons)
            {
                // For layouts where button 3 is hidden, the result is None. This case is reached
                // through the countdown when DefaultButton is Button3, Button4 or any other value
                // besides Button1 and Button2.
                case MessageBoxButtons.OKCancel:
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                    this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
                    break;

                case MessageBoxButtons.YesNoCancel:
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;

                case MessageBoxButtons.YesNo:
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    break;

                case MessageBoxButtons.RetryCancel:
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    break;

                default:
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    break;
            }
            base.Close();
        }

        /// <summary>
        /// Thread body started by Load. It rewrites the default button's caption with a shrinking
        /// number once a second, then triggers that button's click handler so the usual result
        /// mapping and Close apply.
        /// </summary>
        private void run()
        {
            string buttonText = "";
            // Starting one below Timeout makes the last caption read (0). With Timeout 3 the
            // captions are (2), (1), (0), and the click comes about three seconds after Load.
            int counter = this.Timeout - 1;
            // Picks the current caption of the default button as the base text. Any DefaultButton
            // other than Button1 or Button2, including Button4, is treated as button 3.
            if (this.DefaultButton == MessageBoxDefaultButton.Button1)
            {
                buttonText = this.按钮1.Text;
            }
            else if (this.DefaultButton == MessageBoxDefaultButton.Button2)
            {
                buttonText = this.按钮2.Text;
            }
            else
            {
                buttonText = this.按钮3.Text;
            }
            // Captions set by UpdateForm carry a mnemonic suffix, such as 确定(&O). Only the part
            // before the first '(' is kept, so the countdown shows 确定(2) instead of 确定(&O)(2).
            if (buttonText.Contains("&"))
            {
                buttonText = buttonText.Substring(0, buttonText.IndexOf("("));
            }
            // Each pass sleeps 1000 ms, then updates exactly one button, because the three
            // conditions below are mutually exclusive. counter is read into the caption before it
            // is decremented, so the loop exits right after the value 0 has been shown.
            while (counter >= 0)
            {
                Thread.Sleep(0x3e8);
                if (this.DefaultButton == MessageBoxDefaultButton.Button1)
                {
                    // Caption writes go through Universal.SetSynchronizeProperty because this code
                    // runs on the countdown thread rather than the thread that created the button.
                    Universal.SetSynchronizeProperty<string>(this.按钮1, "Text", buttonText + "(" + counter-- + ")");
                }
                if (this.DefaultButton == MessageBoxDefaultButton.Button2)
                {
                    Universal.SetSynchronizeProperty<string>(this.按钮2, "Text", buttonText + "(" + counter-- + ")");
                }
                if (this.DefaultButton != MessageBoxDefaultButton.Button1 && this.DefaultButton != MessageBoxDefaultButton.Button2)
                {
                    Universal.SetSynchronizeProperty<string>(this.按钮3, "Text", buttonText + "(" + counter-- + ")");
                }
            }
            // The matching click handler is invoked by name through
            // Universal.InvokeSynchronizeMethod, with a null sender and EventArgs.Empty, so the
            // timed close yields the same DialogResult as a real click.
            if (this.DefaultButton == MessageBoxDefaultButton.Button1)
            {
                Universal.InvokeSynchronizeMethod(this, "button1_Click", new object[] { null, EventArgs.Empty });
            }
            if (this.DefaultButton == MessageBoxDefaultButton.Button2)
            {
                Universal.InvokeSynchronizeMethod(this, "button2_Click", new object[] { null, EventArgs.Empty });
            }
            if (this.DefaultButton != MessageBoxDefaultButton.Button1 && this.DefaultButton != MessageBoxDefaultButton.Button2)
            {
                Universal.InvokeSynchronizeMethod(this, "button3_Click", new object[] { null, EventArgs.Empty });
            }
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000000。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text)
        {
            // Plainest form. With no owner the dialog is centered on screen, the caption falls
            // back to 系统提示, only OK is shown, there is no icon or countdown, and the checkbox
            // stays hidden.
            return ShowFORM(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, false, string.Empty, false);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000001。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, bool Checked)
        {
            // Passes visible true, so the checkbox is shown with the fallback label 不再显示对话框
            // because alertText is empty. Checked only sets its starting tick; the final tick
            // comes back in AppBoxResult.Checked.
            return ShowFORM(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000010。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, int timeout)
        {
            // A positive timeout makes the OK caption count down and then clicks it automatically,
            // giving OK. Zero or a negative value starts no countdown.
            return ShowFORM(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000011。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption)
        {
            // ShowFORM replaces a null or empty caption with 系统提示, so passing string.Empty here
            // behaves like Show(text).
            return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, false, string.Empty, false);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000110。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text)
        {
            // A non-null owner makes ShowFORM center the dialog on that window and pass it to
            // ShowDialog. Otherwise this matches Show(text).
            return ShowFORM(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, false, string.Empty, false);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000011。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, int timeout, bool Checked)
        {
            // Combines the countdown with a visible checkbox. If the countdown fires, the returned
            // Checked is whatever the tick was at that moment.
            return ShowFORM(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, string.Empty, Checked);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000011。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, bool Checked)
        {
            // Custom caption with the checkbox shown under its fallback label and no countdown.
            return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, true, string.Empty, Checked);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000011。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, int timeout)
        {
            // Custom caption with a countdown on the only button, OK.
            return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, string.Empty, false);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000011。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            // The buttons value drives the captions, the preset result and the click mapping.
            // DefaultButton stays Button1, so focus starts on button 1.
            return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, false, string.Empty, false);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000111。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, bool Checked)
        {
            // Owner-centered dialog with the checkbox shown under its fallback label.
            return ShowFORM(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, true, string.Empty, Checked);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000110。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, int timeout)
        {
            // Owner-centered dialog whose OK button counts down and then clicks itself.
            return ShowFORM(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, string.Empty, false);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000110。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption)
        {
            // Owner-centered dialog with a custom caption and no checkbox.
            return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, false, string.Empty, false);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000111。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, int timeout, string alertText, bool Checked)
        {
            // alertText replaces the checkbox label; null or empty falls back to 不再显示对话框. The
            // title stays the default 系统提示.
            return ShowFORM(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000111。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, int timeout, bool Checked)
        {
            // Custom caption, countdown on OK, and the checkbox shown under its fallback label.
            return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000011。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, string alertText, bool Checked)
        {
            // Custom caption and custom checkbox label, with no countdown.
            return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000011。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, bool Checked)
        {
            // Custom buttons plus a visible checkbox. A long checkbox label is wrapped by
            // UpdateForm to fit the gap left of the button panels.
            return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000011、0x00000101。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, int timeout)
        {
            // Custom buttons with a countdown. Button1 is the default, so the automatic click
            // gives Yes for YesNo and OK for OKCancel.
            return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000011、0x00000010。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Adds an icon. A value that none of the branches in UpdateForm match, such as None,
            // hides the picture box and the window icon and moves the text to the left margin.
            return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0x00, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000111。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, int timeout, bool Checked)
        {
            // Owner-centered, countdown on OK, and the checkbox shown under its fallback label.
            return ShowFORM(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001001。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, bool Checked)
        {
            // Owner-centered with a custom caption and the checkbox under its fallback label.
            return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001010。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, int timeout)
        {
            // Owner-centered with a custom caption and countdown; the automatic click gives OK.
            return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000101。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            // Owner-centered custom buttons without a countdown. Closing the window without
            // clicking leaves the result that UpdateForm preset, for example Cancel for
            // YesNoCancel.
            return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, false, string.Empty, false);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000111。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, int timeout, string alertText, bool Checked)
        {
            // Custom caption, countdown on OK, and a custom checkbox label.
            return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000101。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, int timeout, bool Checked)
        {
            // Custom buttons, countdown and checkbox. The countdown clicks button 1, for example
            // 重试 giving Retry under RetryCancel.
            return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000101。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, string alertText, bool Checked)
        {
            // Custom buttons with a custom checkbox label and no countdown.
            return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000101、0x00000010。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool Checked)
        {
            // Custom buttons, an icon and the checkbox. A requested icon also makes UpdateForm
            // play a beep.
            return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0x00, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000101、0x00000010。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout)
        {
            // Custom buttons, an icon and a countdown. The icon's width pushes the message to the
            // right, which widens the form.
            return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000101、0x00000010、0x00000000。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // defaultButton decides which button receives focus. Without a countdown this is its
            // only effect, and Button3 or Button4 both focus button 3.
            return ShowFORM(null, text, caption, buttons, icon, defaultButton, 0x00, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001001、0x00000111。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, int timeout, string alertText, bool Checked)
        {
            // Owner-centered, countdown on OK, and a custom checkbox label.
            return ShowFORM(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001111。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, int timeout, bool Checked)
        {
            // Owner-centered with a custom caption, a countdown and the checkbox under its
            // fallback label.
            return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001011。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, string alertText, bool Checked)
        {
            // Owner-centered with a custom caption and a custom checkbox label.
            return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001001。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, bool Checked)
        {
            // Owner-centered custom buttons with the checkbox under its fallback label.
            return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001001、0x00000101。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, int timeout)
        {
            // Owner-centered custom buttons with a countdown on button 1, for example 终止 giving
            // Abort under AbortRetryIgnore.
            return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001001、0x00000010。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Owner-centered custom buttons with an icon and no checkbox.
            return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0x00, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001010、0x00000111。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, int timeout, string alertText, bool Checked)
        {
            // Custom buttons, countdown and a custom checkbox label, with no icon.
            return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000101、0x00000010、0x00000111。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout, bool Checked)
        {
            // Custom buttons, an icon, a countdown and the checkbox under its fallback label.
            return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000101、0x00000010、0x00000111。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string alertText, bool Checked)
        {
            // Custom buttons, an icon and a custom checkbox label.
            return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0x00, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000101、0x00000010、0x00000000、0x00000110。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool Checked)
        {
            // Chosen default button plus a visible checkbox, with no countdown.
            return ShowFORM(null, text, caption, buttons, icon, defaultButton, 0x00, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000101、0x00000010、0x00000000、0x00000110。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout)
        {
            // The countdown runs on the chosen default button. With YesNoCancel and Button2, the 否
            // caption counts down and the automatic click gives No.
            return ShowFORM(null, text, caption, buttons, icon, defaultButton, timeout, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001001、0x00000111。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, int timeout, string alertText, bool Checked)
        {
            // Owner-centered with a custom caption, a countdown and a custom checkbox label.
            return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, int timeout, bool Checked)
        {
            // Owner-centered custom buttons with a countdown and the checkbox under its fallback
            // label.
            return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, string alertText, bool Checked)
        {
            // Owner-centered custom buttons with a custom checkbox label.
            return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0x00, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool Checked)
        {
            // Owner-centered custom buttons, an icon and the checkbox under its fallback label.
            return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0x00, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout)
        {
            // Owner-centered custom buttons and an icon, with a countdown on button 1.
            return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010、0x00000000。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Owner-centered with a chosen default button and no countdown or checkbox.
            return ShowFORM(owner, text, caption, buttons, icon, defaultButton, 0x00, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00000101、0x00000010、0x00001111。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout, string alertText, bool Checked)
        {
            // All options except owner and default button; the countdown therefore runs on button
            // 1.
            return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010、0x00000101。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool Checked)
        {
            // Owner-centered with a chosen default button and a visible checkbox, no countdown.
            return ShowFORM(owner, text, caption, buttons, icon, defaultButton, 0x00, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010、0x00000000、0x00000110。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout)
        {
            // Owner-centered with the countdown on the chosen default button. A hidden default
            // button is still counted down and clicked.
            return ShowFORM(owner, text, caption, buttons, icon, defaultButton, timeout, false, string.Empty, false);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010、0x00000000、0x00000110。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout, bool Checked)
        {
            // The named arguments bind the same positions as the other overloads, so this matches
            // passing string.Empty and Checked positionally.
            return ShowFORM(null, text, caption, buttons, icon, defaultButton, timeout, true, alertText: string.Empty, Checked: Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010、0x00000000、0x00000110。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string alertText, bool Checked)
        {
            // Chosen default button plus a custom checkbox label, with no owner and no countdown.
            return ShowFORM(null, text, caption, buttons, icon, defaultButton, 0x00, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010、0x00000000、0x00001111。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout, string alertText, bool Checked)
        {
            // Owner-centered with every option except the default button, which stays Button1.
            return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, true, alertText, Checked);
        }

        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010、0x00000000、0x00000110。</para>
        /// </summary>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout, string alertText, bool Checked)
        {
            // Every option except owner, so the dialog is centered on screen.
            return ShowFORM(null, text, caption, buttons, icon, defaultButton, timeout, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, int timeout, string alertText, bool Checked)
        {
            // Owner-centered custom buttons, a countdown and a custom checkbox label, with no
            // icon.
            return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout, bool Checked)
        {
            // Owner-centered custom buttons, an icon, a countdown and the checkbox under its
            // fallback label.
            return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string alertText, bool Checked)
        {
            // Owner-centered custom buttons, an icon and a custom checkbox label.
            return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0x00, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010、0x00000110。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout, bool Checked)
        {
            // Owner-centered with a chosen default button, a countdown and the checkbox under its
            // fallback label.
            return ShowFORM(owner, text, caption, buttons, icon, defaultButton, timeout, true, string.Empty, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010、0x00000110。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“不再显示此消息”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string alertText, bool Checked)
        {
            // Owner-centered with a chosen default button and a custom checkbox label, with no
            // countdown.
            return ShowFORM(owner, text, caption, buttons, icon, defaultButton, 0x00, true, alertText, Checked);
        }
        /// <summary>
        /// 显示消息对话框。
        /// <para>消息文本标识值：0x00001101、0x00000010、0x00000110、0x00001111。</para>
        /// </summary>
        /// <param name="owner">System.Windows.Forms.IWin32Window或System.Windows.Forms.Control的实现，表示要将消息框应用于的顶级窗口或控件。</param>
        /// <param name="text">显示在消息对话框中的文本。</param>
        /// <param name="caption">显示在消息对话框标题栏中的文本。如果caption等于System.String.Empty，则显示默认标题（“系统提示”）。</param>
        /// <param name="buttons">MessageBoxButtons值之一，用于指定要在消息对话框中显示”按钮1“、”按钮2“、”按钮3“。</param>
        /// <param name="icon">MessageBoxIcon值之一，用于指定在消息对话框中显示哪个图标。</param>
        /// <param name="defaultButton">MessageBoxDefaultButton值之一，用于指定消息对话框的默认按钮。</param>
        /// <param name="timeout">对话框的超时时间。单位秒。</param>
        /// <param name="alertText">设置复选框的文本内容。</param>
        /// <param name="Checked">设置对话框是否应该显示“alertText”复选框。</param>
        /// <returns></returns>
        public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout, string alertText, bool Checked)
        {
            // Full form: every argument passes straight through, and visible is fixed to true, so
            // the checkbox is shown.
            return ShowFORM(owner, text, caption, buttons, icon, defaultButton, timeout, true, alertText, Checked);
        }
        /// <summary>
        /// Single path behind every Show overload. It configures a fresh dialog, forces its layout,
        /// shows it modally, and copies the results out before the using block disposes the form.
        /// </summary>
        private static AppBoxResult ShowFORM(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout, bool visible, string alertText, bool Checked)
        {
            // Filled only after ShowDialog returns, so the caller receives plain values rather
            // than a reference to the disposed form.
            AppBoxResult result = new AppBoxResult();
            // The using block disposes the dialog once the result and checkbox state have been
            // copied out.
            using (AppMessageBox box = new AppMessageBox())
            {
                box.Buttons = buttons;
                box.DefaultButton = defaultButton;
                // The message text is set before UpdateForm so the auto-sized label already has
                // its final width when the layout is computed.
                box.Message = text;
                // Checkbox state, visibility and text are all set before UpdateForm, because it
                // measures the checkbox width to decide on wrapping.
                box.CheckBox.Checked = Checked;
                box.CheckBox.Visible = visible;
                // A null or empty alertText falls back to the built-in label 不再显示对话框.
                box.CheckBox.Text = alertText == null || string.Empty.Equals(alertText) ? "不再显示对话框" : alertText;
                box.Icon = icon;
                // box.Text is the form's title bar text; a null or empty caption becomes 系统提示.
                box.Text = caption == null || string.Empty.Equals(caption) ? "系统提示" : caption;
                // Only stored here; the Load handler reads it to decide whether to start the
                // countdown thread.
                box.Timeout = timeout;
                // Calling UpdateForm here sets _isupdate, so the Load handler does not repeat the
                // layout.
                box.UpdateForm();
                // Without an owner the dialog is centered on screen. With one it is centered on
                // that window and shown with it as the owner.
                if (owner == null)
                {
                    box.StartPosition = FormStartPosition.CenterScreen;
                    box.ShowDialog();
                }
                else
                {
                    box.StartPosition = FormStartPosition.CenterParent;
                    box.ShowDialog(owner);
                }
                // Read after ShowDialog returns but before disposal. It reflects the user's last
                // tick, or the starting value if the checkbox was hidden.
                result.Checked = box.CheckBox.Checked;
                // box.DialogResult resolves to this class's property, so the result comes from a
                // click handler or from the value UpdateForm preset, never from Form.DialogResult.
                result.DResult = box.DialogResult;
            }
            return result;
        }

        /// <summary>
        /// 根据指定属性更新窗体。
        /// <para>系统图标：
        /// <para>MessageBoxIcon.Asterisk</para>
        /// <para>MessageBoxIcon.Hand</para>
        /// <para>MessageBoxIcon.Exclamation</para>
        /// <para>MessageBoxIcon.Hand</para>
        /// <para>MessageBoxIcon.Asterisk</para>
        /// <para>MessageBoxIcon.Question</para>
        /// <para>MessageBoxIcon.Hand</para>
        /// <para>MessageBoxIcon.Exclamation</para>
        /// </para>
        /// <para>系统按钮：
        /// <para>MessageBoxButtons.AbortRetryIgnore</para>
        /// <para>MessageBoxButtons.OK</para>
        /// <para>MessageBoxButtons.OKCancel</para>
        /// <para>MessageBoxButtons.RetryCancel</para>
        /// <para>MessageBoxButtons.YesNo</para>
        /// <para>MessageBoxButtons.YesNoCancel</para>
        /// </para>
        /// <para>默认按钮：
        /// <para>MessageBoxDefaultButton.Button1</para>
        /// <para>MessageBoxDefaultButton.Button2</para>
        /// <para>MessageBoxDefaultButton.Button3</para>
        /// <para>MessageBoxDefaultButton.Button4</para>
        /// </para>
        /// </summary>
        public void UpdateForm()
        {
            // Marks the layout as done so the Load handler skips a second pass.
            this._isupdate = true;
            // Icon display starts switched on; the fallback branch below turns off both the window
            // icon and the picture box.
            base.ShowIcon = true;
            bool iconIsset = true;
            this.消息图标.Visible = true;
            // The picture box sits at (15, 15). The label position and the form width below are
            // derived from these two values.
            this.消息图标.Top = 15;
            this.消息图标.Left = 15;
            // The first matching branch sets the image. Asterisk (also Information) gives the
            // asterisk icon, Hand (also Error and Stop) the error icon, Exclamation (also Warning)
            // the exclamation icon, and Question the question icon.
            if (this.Icon == MessageBoxIcon.Asterisk)
            {
                this.消息图标.Image = System.Drawing.SystemIcons.Asterisk.ToBitmap();
            }
            else if (this.Icon == MessageBoxIcon.Hand)
            {
                this.消息图标.Image = System.Drawing.SystemIcons.Error.ToBitmap();
            }
            else if (this.Icon == MessageBoxIcon.Exclamation)
            {
                this.消息图标.Image = System.Drawing.SystemIcons.Exclamation.ToBitmap();
            }
            else if (this.Icon == MessageBoxIcon.Hand)
            {
                this.消息图标.Image = System.Drawing.SystemIcons.Hand.ToBitmap();
            }
            else if (this.Icon == MessageBoxIcon.Asterisk)
            {
                this.消息图标.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            }
            else if (this.Icon == MessageBoxIcon.Question)
            {
                this.消息图标.Image = System.Drawing.SystemIcons.Question.ToBitmap();
            }
            else if (this.Icon == MessageBoxIcon.Hand)
            {
                this.消息图标.Image = System.Drawing.SystemIcons.Error.ToBitmap();
            }
            else if (this.Icon == MessageBoxIcon.Exclamation)
            {
                this.消息图标.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
            }
            else
            {
                // No match: iconIsset false makes the label start at the left margin instead of
                // beside the icon.
                iconIsset = false;
                base.ShowIcon = false;
                this.消息图标.Visible = false;
            }
            // The window icon is built from a bitmap copy of the chosen image. With no image the
            // form icon is left as it was, and ShowIcon is already false.
            if (this.消息图标.Image != null)
            {
                base.Icon = System.Drawing.Icon.FromHandle(new Bitmap(this.消息图标.Image).GetHicon());
            }
            // Each case sets which button panels are visible, their captions with & mnemonics, and
            // a preset DialogResult that stands if the window closes without any button click.
            switch (this.Buttons)
            {
                case MessageBoxButtons.OKCancel:
                    this.按钮面板1.Visible = true;
                    this.按钮1.Text = "确定(&O)";
                    this.按钮面板2.Visible = true;
                    this.按钮2.Text = "取消(&C)";
                    this.按钮面板3.Visible = false;
                    this.按钮3.Text = "button3";
                    // Closing the window without a click reports Cancel for OKCancel.
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                    // Universal.SetCloseButtonEnabled is called with false for this layout. Ignore
                    // is still preset as the result of any close that bypasses the buttons.
                    Universal.SetCloseButtonEnabled(this, false);
                    this.按钮面板1.Visible = true;
                    this.按钮1.Text = "终止(&A)";
                    this.按钮面板2.Visible = true;
                    this.按钮2.Text = "重试(&R)";
                    this.按钮面板3.Visible = true;
                    this.按钮3.Text = "忽略(&I)";
                    this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
                    break;

                case MessageBoxButtons.YesNoCancel:
                    this.按钮面板1.Visible = true;
                    this.按钮1.Text = "是(&Y)";
                    this.按钮面板2.Visible = true;
                    this.按钮2.Text = "否(&N)";
                    this.按钮面板3.Visible = true;
                    this.按钮3.Text = "取消(&C)";
                    // For YesNoCancel, a close without a click reports Cancel, the same as button
                    // 3.
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;

                case MessageBoxButtons.YesNo:
                    // Universal.SetCloseButtonEnabled is also called with false for YesNo, and No
                    // is preset for any close that bypasses the buttons.
                    Universal.SetCloseButtonEnabled(this, false);
                    this.按钮面板1.Visible = true;
                    this.按钮1.Text = "是(&Y)";
                    this.按钮面板2.Visible = true;
                    this.按钮2.Text = "否(&N)";
                    this.按钮面板3.Visible = false;
                    this.按钮3.Text = "button3";
                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                    break;

                case MessageBoxButtons.RetryCancel:
                    this.按钮面板1.Visible = true;
                    this.按钮1.Text = "重试(&R)";
                    this.按钮面板2.Visible = true;
                    this.按钮2.Text = "取消(&C)";
                    this.按钮面板3.Visible = false;
                    this.按钮3.Text = "button3";
                    // For RetryCancel, a close without a click reports Cancel, the same as button
                    // 2.
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;

                // OK and any value not listed show only button 1 as 确定 and preset OK, so closing
                // the window still reports OK.
                default:
                    this.按钮面板1.Visible = true;
                    this.按钮1.Text = "确定(&O)";
                    this.按钮面板2.Visible = false;
                    this.按钮2.Text = "button2";
                    this.按钮面板3.Visible = false;
                    this.按钮3.Text = "button3";
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    break;
            }
            // The label top is 5 pixels above the icon's top, which is 10 with the icon at 15.
            this.消息文本.Top = this.消息图标.Top - 5;
            // With an icon, the label starts after the icon plus two margins: a 32-pixel-wide
            // image gives 32 + 15 * 2 = 62. Without an icon it starts at 15.
            this.消息文本.Left = iconIsset ? this.消息图标.Width + (this.消息图标.Left * 2) : this.消息图标.Left;
            #region 文本框自适应
            // An auto-sized label wider than 500 pixels is wrapped: auto size is turned off, the
            // width is fixed at 500, and the height is grown by an estimated count of extra lines.
            if (this.消息文本.Width > 500)
            {
                int lines = 0;
                string trueText = this.消息文本.Text;
                // Lines are split on CRLF only. The per-line height is the auto-sized height
                // divided by the number of lines.
                string[] mtext = this.消息文本.Text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                int height = this.消息文本.Height / mtext.Length;
                foreach (string te in mtext)
                {
                    // Each line is measured by placing it alone in the auto-sized label and
                    // reading its width. Integer division by 500 gives the extra wrapped lines, so
                    // a 1200-pixel line adds 2.
                    this.消息文本.Text = te;
                    if (this.消息文本.Width > this.消息文本.Width / 500)
                    {
                        lines += this.消息文本.Width / 500;
                    }
                }
                // The full text is restored before the size is fixed. Example: two lines with a
                // total height of 24 (12 each) and widths 1200 and 300 give a height of (2 + 2) *
                // 12 = 48.
                this.消息文本.Text = trueText;
                this.消息文本.AutoSize = false;
                this.消息文本.Width = 500;
                this.消息文本.Height = (mtext.Length + lines) * height;
            }
            #endregion
            // The form width covers the label plus its left offset plus a 15-pixel right margin. A
            // 200-pixel label after a 32-pixel icon gives 200 + 62 + 15 = 277.
            this.Width = this.消息文本.Width + this.消息文本.Left + this.消息图标.Left;
            // The height adds the label, equal space above and below it (twice its top), the title
            // bar height from Universal.GetTitleHeight, and 48 pixels (0x30) for the docked
            // control panel.
            this.Height = this.消息文本.Height + this.消息文本.Top * 2 + Universal.GetTitleHeight(this) + 0x30;
            // Keeps the width at least 250 even when the message is short.
            if (this.Width < 250)
            {
                this.Width = 250;
            }
            #region 复选框自适应
            // The usable checkbox width is the gap left of button panel 1 minus 30. It is read
            // after the form width is set, so the right-docked panels are at their final
            // positions.
            int maxw = this.按钮面板1.Left - 30;
            // Uses the same wrap estimate as the message label, with maxw taking the place of 500.
            if (this.复选框.Width > maxw)
            {
                int lines = 0;
                string trueText = this.复选框.Text;
                string[] mtext = this.复选框.Text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                int height = this.复选框.Height / mtext.Length;
                foreach (string te in mtext)
                {
                    this.复选框.Text = te;
                    if (this.复选框.Width > maxw)
                    {
                        lines += this.复选框.Width / maxw;
                    }
                }
                this.复选框.Text = trueText;
                this.复选框.AutoSize = false;
                this.复选框.Width = maxw;
                this.复选框.Height = (mtext.Length + lines) * height;
                // The checkbox is anchored to the bottom, so it is moved up 14 pixels to give the
                // taller box room.
                this.复选框.Top -= 14;
            }
            #endregion
            #region 设置焦点
            // Focus goes to the default button. Any value other than Button1 or Button2, including
            // Button4, selects button 3.
            if (this.DefaultButton == MessageBoxDefaultButton.Button1)
            {
                this.按钮1.Select();
            }
            else if (this.DefaultButton == MessageBoxDefaultButton.Button2)
            {
                this.按钮2.Select();
            }
            else
            {
                this.按钮3.Select();
            }
            #endregion
            // A beep plays only when an icon was requested; the icon's enum value is passed as the
            // beep type to Systeminter.MessageBeep.
            if (this.Icon != MessageBoxIcon.None)
            {
                Systeminter.MessageBeep((uint)this.Icon);
            }
        }

        /// <summary>
        /// 获取或设置此消息框显示的按钮。
        /// <para>系统按钮：</para>
        /// <para>MessageBoxButtons.AbortRetryIgnore</para>
        /// <para>MessageBoxButtons.OK</para>
        /// <para>MessageBoxButtons.OKCancel</para>
        /// <para>MessageBoxButtons.RetryCancel</para>
        /// <para>MessageBoxButtons.YesNo</para>
        /// <para>MessageBoxButtons.YesNoCancel</para>
        /// </summary>
        public MessageBoxButtons Buttons
        {
            get
            {
                return this._buttons;
            }
            set
            {
                // Only stored. The visible buttons and captions change only when UpdateForm runs,
                // so set this first.
                this._buttons = value;
            }
        }

        /// <summary>
        /// 获取复选框控件。
        /// </summary>
        public CheckBox CheckBox
        {
            get
            {
                // Exposes the designer checkbox so ShowFORM and direct callers can set its text,
                // tick and visibility before UpdateForm measures it.
                return this.复选框;
            }
        }
        /// <summary>
        /// 获取或设置此消息框的默认按钮。
        /// <para>默认按钮：</para>
        /// <para>MessageBoxDefaultButton.Button1</para>
        /// <para>MessageBoxDefaultButton.Button2</para>
        /// <para>MessageBoxDefaultButton.Button3</para>
        /// <para>MessageBoxDefaultButton.Button4</para>
        /// </summary>
        public MessageBoxDefaultButton DefaultButton
        {
            get
            {
                return this._defaultButton;
            }
            set
            {
                // Only stored. It is read by UpdateForm for focus and by run to choose which
                // caption counts down and which handler is clicked.
                this._defaultButton = value;
            }
        }

        /// <summary>
        /// 获取或设置显示此消息框时返回的按钮。
        /// </summary>
        public DialogResult DialogResult
        {
            get
            {
                return this._dialogResult;
            }
            set
            {
                // This property hides Form.DialogResult and writes a plain field, so setting it
                // neither closes the dialog nor changes what ShowDialog returns.
                this._dialogResult = value;
            }
        }

        /// <summary>
        /// 获取或设置消息框中将显示的图标。
        /// <para>系统图标：</para>
        /// <para>MessageBoxIcon.Asterisk</para>
        /// <para>MessageBoxIcon.Hand</para>
        /// <para>MessageBoxIcon.Exclamation</para>
        /// <para>MessageBoxIcon.Hand</para>
        /// <para>MessageBoxIcon.Asterisk</para>
        /// <para>MessageBoxIcon.Question</para>
        /// <para>MessageBoxIcon.Hand</para>
        /// <para>MessageBoxIcon.Exclamation</para>
        /// </summary>
        public MessageBoxIcon Icon
        {
            get
            {
                return this._icon;
            }
            set
            {
                // Hides Form.Icon with a MessageBoxIcon value. UpdateForm turns it into the
                // picture and the window icon, and it also selects the beep.
                this._icon = value;
            }
        }

        /// <summary>
        /// 获取或设置要在消息框中显示的文本。
        /// </summary>
        public string Message
        {
            get
            {
                return this.消息文本.Text;
            }
            set
            {
                // Writes the label text directly. The layout is only recalculated when UpdateForm
                // runs.
                this.消息文本.Text = value;
            }
        }
        /// <summary>
        /// 获取或设置对话框的超时时间，单位秒。
        /// </summary>
        public int Timeout
        {
            get
            {
                return this._timeout;
            }
            set
            {
                // Read once in the Load handler; a positive value starts the countdown thread
                // there.
                this._timeout = value;
            }
        }

        //  Declare
        //  ===============================================

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IContainer components;
        /// <summary>
        /// Button 1 is always visible after UpdateForm; its caption and meaning depend on Buttons.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Button 按钮1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Button 按钮2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Button 按钮3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Panel 控制面板;
        /// <summary>
        /// The designer leaves it hidden. ShowFORM decides its visibility, and UpdateForm may turn
        /// off auto size to wrap its text.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CheckBox 复选框;
        /// <summary>
        /// An auto-size picture box; its width once the image is set decides where the message
        /// label starts.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PictureBox 消息图标;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Panel 消息面板;
        /// <summary>
        /// An auto-sized label whose measured width drives both wrapping and the form width.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Label 消息文本;
        /// <summary>
        /// Each button sits in its own right-docked panel, so hiding a panel removes that button's
        /// slot from the row.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Panel 按钮面板1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Panel 按钮面板2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Panel 按钮面板3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MessageBoxButtons _buttons;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MessageBoxDefaultButton _defaultButton;
        /// <summary>
        /// Backing field of the DialogResult property that hides Form.DialogResult. It starts as
        /// None, and UpdateForm presets it per button layout.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DialogResult _dialogResult;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MessageBoxIcon _icon;
        /// <summary>
        /// Set by UpdateForm and read by the Load handler so the layout is not computed twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isupdate;
        /// <summary>
        /// Seconds before the default button is clicked; the default of zero means no countdown.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _timeout;
        /// <summary>
        /// The countdown thread started in Load. It stays null when no countdown runs, which the
        /// closing handler checks before aborting it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Thread runThread;

        /// <summary>
        /// 在关闭窗体之前发生。
        /// </summary>
        public event FormClosingEventHandler FormClosing;

    }
}
