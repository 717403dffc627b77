/*
 * Shows a borderless progress form that runs caller-supplied work on its own thread once the form
 * has loaded, then closes itself. Loading the form places it over the parent given to Show or
 * ShowDialog, lays out the image, the title, text and value labels and the two progress bars, and
 * starts the thread. The thread raises Run, then End, then closes the form, unless the RunResult
 * passed to the handlers says otherwise. A 200 ms timer reruns the layout, placing each visible
 * piece by which others are visible, so hiding a bar or label closes its gap. The Inner*
 * properties wrap every bar or label access in Universal.InvokeSynchronizeFunc, and
 * FormClosingComplete decides whether End comes from the thread or from FormClosing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Threading;

using Snail;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace System.Windows.Forms
{
    // 进度条窗体
    public class ProgressBox : Form
    {
        #region Declaration

        // 组件容器
        private System.ComponentModel.IContainer components;

        // 标签：顶部底
        private Label label_TOP;

        // 过程加载图像
        private PictureBox loadingImage;

        // 右侧图像
        private PictureBox rightImage;

        // 过程条1
        private ProgressBar pBar1;

        // 过程条2
        private ProgressBar pBar2;

        // 左侧图像
        private PictureBox leftImage;

        // 过程文本
        private Label textLabel;

        // 定时器
        private Timer timer;

        // 标题
        private Label titleLabel;

        // 值文本
        private Label valueLabel;

        // 是否打开窗体触发的 KeyUp 事件
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _enabledEscapeKey;

        // 是否已经调用了 FormClosing 事件
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _formClosingComplete;

        // 过程结果
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RunResult _result;

        // 过程线程
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Thread _runThread;

        // 过程父控件
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Control _parentControl;

        // 内部动态位置高度
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int innerTOP;
        #endregion

        #region Events

        // 在调用自定义过程之后时发生。
        // 标注：通过 FormClosingComplete 属性来关闭窗体会引发结束事件执行
        public event RunEndDelegate End;

        // 在关闭窗体前发生。
        // 提醒：为异常报告或终止闭合提供一种方式
        public new event FormClosingEventHandler FormClosing;

        // 在控件具有焦点的情况下释放某个键时发生。
        // 要求：当窗体捕获到某键释放时触发此事件
        public new event KeyEventHandler KeyUp;

        // 在窗体加载时发生
        public new event EventHandler Load;

        // 当需要执行过程时发生，在此事件内部执行过程，过程执行之后会自动关闭窗体
        // 标注：过程执行之后自动关闭窗体
        public event RunDelegate Run;
        #endregion

        // 释放窗体所使用的资源
        protected override void Dispose(bool disposing)
        {
            // The container owns the layout timer, which was created with it, so disposing the
            // container also stops the 200 ms relayout ticks.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        // 窗体初始化
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.loadingImage = new System.Windows.Forms.PictureBox();
            this.rightImage = new System.Windows.Forms.PictureBox();
            this.leftImage = new System.Windows.Forms.PictureBox();
            this.textLabel = new System.Windows.Forms.Label();
            this.pBar2 = new System.Windows.Forms.ProgressBar();
            this.valueLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.pBar1 = new System.Windows.Forms.ProgressBar();
            this.label_TOP = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.loadingImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftImage)).BeginInit();
            this.SuspendLayout();
            // 
            // loadingImage
            // 
            this.loadingImage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.loadingImage.Image = global::Snail.Properties.Resources.SUF_LoadingImage;
            this.loadingImage.Location = new System.Drawing.Point(31, 30);
            this.loadingImage.Name = "loadingImage";
            this.loadingImage.Size = new System.Drawing.Size(48, 48);
            this.loadingImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.loadingImage.TabIndex = 1;
            this.loadingImage.TabStop = false;
            // 
            // rightImage
            // 
            this.rightImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightImage.Image = global::Snail.Properties.Resources.SUF_bgRight;
            this.rightImage.Location = new System.Drawing.Point(326, 0);
            this.rightImage.Name = "rightImage";
            this.rightImage.Size = new System.Drawing.Size(3, 137);
            this.rightImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.rightImage.TabIndex = 3;
            this.rightImage.TabStop = false;
            // 
            // leftImage
            // 
            this.leftImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftImage.Image = global::Snail.Properties.Resources.SUF_bgLeft;
            this.leftImage.Location = new System.Drawing.Point(0, 0);
            this.leftImage.Name = "leftImage";
            this.leftImage.Size = new System.Drawing.Size(3, 137);
            this.leftImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.leftImage.TabIndex = 4;
            this.leftImage.TabStop = false;
            // 
            // textLabel
            // 
            this.textLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textLabel.BackColor = System.Drawing.Color.Transparent;
            this.textLabel.ForeColor = System.Drawing.Color.Navy;
            this.textLabel.Location = new System.Drawing.Point(92, 63);
            this.textLabel.Name = "textLabel";
            this.textLabel.Size = new System.Drawing.Size(215, 12);
            this.textLabel.TabIndex = 5;
            this.textLabel.Text = "正在加载数据....";
            this.textLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pBar2
            // 
            this.pBar2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pBar2.Location = new System.Drawing.Point(22, 103);
            this.pBar2.Name = "pBar2";
            this.pBar2.Size = new System.Drawing.Size(285, 18);
            this.pBar2.TabIndex = 6;
            // 
            // valueLabel
            // 
            this.valueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.valueLabel.BackColor = System.Drawing.Color.Transparent;
            this.valueLabel.ForeColor = System.Drawing.Color.Navy;
            this.valueLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.valueLabel.Location = new System.Drawing.Point(256, 61);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(51, 14);
            this.valueLabel.TabIndex = 7;
            this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.titleLabel.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Location = new System.Drawing.Point(92, 32);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(215, 12);
            this.titleLabel.TabIndex = 8;
            this.titleLabel.Text = "正在加载...";
            // 
            // pBar1
            // 
            this.pBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pBar1.Location = new System.Drawing.Point(22, 88);
            this.pBar1.Name = "pBar1";
            this.pBar1.Size = new System.Drawing.Size(285, 12);
            this.pBar1.TabIndex = 9;
            this.pBar1.Visible = false;
            // 
            // label_TOP
            // 
            this.label_TOP.BackColor = System.Drawing.Color.Transparent;
            this.label_TOP.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_TOP.Location = new System.Drawing.Point(3, 0);
            this.label_TOP.Name = "label_TOP";
            this.label_TOP.Size = new System.Drawing.Size(323, 12);
            this.label_TOP.TabIndex = 10;
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 200;
            this.timer.Tick += new System.EventHandler(this.AutoAdjustmentPositionLocation);
            // 
            // ProgressBox
            // 
            this.BackgroundImage = global::Snail.Properties.Resources.SUF_bgCenter;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(329, 137);
            this.Controls.Add(this.valueLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.label_TOP);
            this.Controls.Add(this.textLabel);
            this.Controls.Add(this.leftImage);
            this.Controls.Add(this.rightImage);
            this.Controls.Add(this.loadingImage);
            this.Controls.Add(this.pBar1);
            this.Controls.Add(this.pBar2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(20, 20);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "加载";
            ((System.ComponentModel.ISupportInitialize)(this.loadingImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }

        // 初始化进度条窗体的新实例
        public ProgressBox()
        {
            // This must run first, because AutoAdjustment below reads and writes the timer that
            // this call creates.
            this.InitializeComponent();

            // 用户设置
            this.AutoAdjustment = true;

            // 过程结果
            this._result = new RunResult();

            // 过程线程
            this.RunThread = new Thread(this.__run);

            // 打开窗体触发的 KeyUp 事件
            this.EnabledEscapeKey = true;

            // 窗体设置
            this.TopLevel = true;

            // 注册事件
            // 注意：此子类事件直接放在构造函数内
            base.KeyUp += this.ProgressForm_KeyUp;
            // The public Load, KeyUp and FormClosing events hide the base events with new, so the
            // form subscribes to the base events here and its handlers re-raise to subscribers of
            // the hiding events before doing their own work.
            base.Load += this.ProgressBox_Load;
            base.FormClosing += this.ProgressForm_FormClosing;
            // Step 1 and marquee speed 50 are set here because DefaultValue attributes on
            // StepValue and InnerMarqueeAnimationSpeed are only designer metadata and change
            // nothing at run time.
            this.Bar.Step = 1;
            this.Bar2.Step = 1;
            this.Bar.MarqueeAnimationSpeed = 50;
            this.Bar2.MarqueeAnimationSpeed = 50;
        }

        // 进度条执行过程的虚方法
        protected virtual void __run()
        {
            // 开始时间
            this.Result.Start = DateTime.Now;

            // With no Run subscriber, the thread only stamps Start and End: End is not raised and
            // the form is not closed automatically.
            if (this.Run != null)
            {
                // Only the three exception types below are caught; any other exception from a Run
                // handler is not handled here and leaves the worker thread.
                try
                {
                    // 执行过程本体
                    this.Run.Invoke(this, this.Result);

                    // 结束时间
                    this._result.End = DateTime.Now;

                    // 过程 FormClosing 结束之后前调用一次 Run_End 事件
                    if (this.FormClosingComplete == false && this.End != null && this.Result.CancelComplete == false)
                    {
                        // 动态
                        if (this.InvokeRequired == false)
                        {
                            // This branch is taken only when __run executes on the form's own
                            // thread, such as a subclass calling it directly.
                            this.End.Invoke(this, this.Result); // 静态调用
                        }
                        else
                        {
                            // On the worker thread InvokeRequired is true, so End is wrapped in a
                            // delegate and run on the form's thread, and Control.Invoke blocks
                            // until the handlers return; only after that is the form closed.
                            this.Invoke(new RunEndDelegate(this.End.Invoke), this, this.Result); // 将控制传递给创建控件的线程
                        }
                    }

                    // 执行过程之后自动关闭本窗体
                    if (this.Result.CancelCloseForm == false)
                    {
                        // 静态或动态关闭窗体
                        Universal.InvokeSynchronizeFunc(this, p => this.Close());
                    }
                }
                catch (System.Security.SecurityException exp) // A security error has occurred
                {
                    // For every caught exception the message goes only to the console, and __run
                    // neither raises End nor closes the form.
                    Console.WriteLine(exp.GetType().FullName + "：" + exp.Message);

                    // 产生这个异常通常是因为 RunThread 控件无权调用另一个线程的终止方法
                }
                catch (System.Threading.ThreadStateException exp) // The thread was not in an appropriate state for the requested operation
                {
                    Console.WriteLine(exp.GetType().FullName + "：" + exp.Message);
                }
                catch (System.Threading.ThreadAbortException exp) // This exception is thrown by Thread.Abort(Object) on the thread that is to be aborted
                {
                    // If the thread was stopped with Thread.Abort, the runtime raises this
                    // exception again at the end of the catch block, so the End stamp after the
                    // catch is not reached in that case.
                    Console.WriteLine(exp.GetType().FullName + "：" + exp.Message);
                }
            }

            // 结束时间
            this.Result.End = DateTime.Now;
        }

        // 自动调整位置
        private void AutoAdjustmentPositionLocation(object sender, EventArgs e)
        {
            // 位置与大小
            this.SetPositionLocation();

            // 位置设置
            this.SetImage();
            // The order matters: the image is placed first, title and text are placed relative to
            // it, value copies the text or title Top, Bar follows those, and Bar2 reads Bar.Top
            // after Bar has been placed.
            this.SetTitleLabel();
            this.SetTextLabel();
            this.SetValueLabel();
            this.SetBar();
            this.SetBar2();
        }

        // 清除委托事件
        public void ClearDelegateEvent()
        {
            // Setting the events to null drops every Run and End subscriber at once, for example
            // before reusing the box for other work; Load, KeyUp and FormClosing subscribers stay.
            this.Run = null;
            this.End = null;
        }

        // 获取指定控件的横坐标
        public static int GetLeft(Control control)
        {
            // Adds up Left along the parent chain. For example, a control at Left 10 in a panel at
            // Left 20 on a form at Left 100 gives 130; the border and caption are not counted.
            var result = control.Left;

            if (control.Parent != null)
            {
                result += GetLeft(control.Parent);
            }

            return result;
        }

        // 获取指定控件的纵坐标
        public static int GetTop(Control control)
        {
            // Same walk as GetLeft for Top. A control at Top 5 in a panel at Top 30 on a form at
            // Top 200 gives 235, with no caption height added.
            var result = control.Top;

            if (control.Parent != null)
            {
                result += GetTop(control.Parent);
            }

            return result;
        }

        // 开始执行过程
        protected virtual void OnRun()
        {
            // 线程只能启动一次，再次显示窗体时换一个新的过程线程
            if (this.RunThread.ThreadState != System.Threading.ThreadState.Unstarted)
            {
                // A Thread object can be started only once, so a thread that is running or
                // finished is replaced. The new thread does not carry over an IsBackground value
                // set on the old one.
                this.RunThread = new Thread(this.__run);
            }

            // 开始执行
            this.RunThread.Start();
        }

        // 加载时发生
        private void ProgressBox_Load(object sender, EventArgs e)
        {
            // Subscribers run before the bars are sized and the layout is done, so sizes they set
            // on the bars here can be overwritten below.
            if (this.Load != null)
            {
                this.Load.Invoke(sender, e);
            }

            // 位置大小初始化
            this.Bar.Left = 20;
            // Bars are inset 20 px from each side; with the designer width of 329 each bar becomes
            // 289 wide.
            this.Bar2.Left = 20;
            this.Bar.Width = this.Width - 40;
            this.Bar2.Width = this.Width - 40;

            // 设置窗体的初始坐标
            this.SetPositionLocation();

            // Captures Bar's Top as it stands after the form is positioned and before the first
            // layout pass.
            this.innerTOP = this.InnerTop;

            // 自动调整
            this.AutoAdjustmentPositionLocation(sender, e);

            // 窗体已经创建，开始执行过程
            this.OnRun();
        }

        // 当触发 FormClosing 事件后自动关闭的情况下，在此结束线程
        private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Subscribers run first and may set e.Cancel; End below is still raised even if the
            // close is cancelled.
            if (this.FormClosing != null)
            {
                this.FormClosing.Invoke(sender, e);
            }

            // When the Run code has set FormClosingComplete, __run skips End and it is raised here
            // on the form's thread as the form closes, including a close by Esc.
            if (this.FormClosingComplete && this.End != null)
            {
                this.End.Invoke(this, this._result);
            }
        }

        // 当系统释放通知按钮时发生
        private void ProgressForm_KeyUp(object sender, KeyEventArgs e)
        {
            // Subscribers see every key release before the Esc check, so they cannot stop the
            // close by Esc.
            if (this.KeyUp != null)
            {
                this.KeyUp.Invoke(sender, e);
            }

            // 产生退出线程，Esc 键可以关闭窗体
            if (this.EnabledEscapeKey && e.KeyCode == Keys.Escape)
            {
                // 线程的终止操作
                Universal.ThreadExt.Abort(this.RunThread);

                // The close runs on the form's thread and goes through ProgressForm_FormClosing,
                // which may raise End if FormClosingComplete is set.
                this.Close();
            }
        }

        // 根据可见性设置 Bar
        private void SetBar()
        {
            // Bar sits 5 px below the first visible item in the order image, text, title. With
            // none of them it is centred. For example, with height 137, Bar 12 and a visible Bar2
            // of 18: (137 - 12 - 23) / 2 = 51.
            if (this.Bar.Visible)
            {
                if (this.Image.Visible)
                {
                    this.Bar.Top = this.Image.Top + this.Image.Height + 5;
                }
                else
                {
                    if (this.lText.Visible)
                    {
                        this.Bar.Top = this.lText.Top + this.lText.Height + 5;
                    }
                    else
                    {
                        if (this.lTitle.Visible)
                        {
                            this.Bar.Top = this.lTitle.Top + this.lTitle.Height + 5;
                        }
                        else
                        {
                            this.Bar.Top = (this.Height - this.Bar.Height - (this.Bar2.Visible ? this.Bar2.Height + 5 : 0)) / 2;
                        }
                    }
                }
            }
        }

        // 根据可见性设置 Bar2
        private void SetBar2()
        {
            if (this.Bar2.Visible)
            {
                // With image and Bar both visible, Bar2 goes 2 px under Bar as SetBar places it.
                // For example, image Top 32 and Height 48 give Bar at 85 and Bar2 at 85 + 12 + 2 =
                // 99.
                if (this.Image.Visible && this.Bar.Visible)
                {
                    this.Bar2.Top = this.Image.Top + this.Image.Height + 5 + this.Bar.Height + 2;
                }
                else
                {
                    if (this.Image.Visible)
                    {
                        this.Bar2.Top = this.Image.Top + this.Image.Height + 5;
                    }
                    else
                    {
                        // The Bar.Top read here is fresh only because SetBar runs just before
                        // SetBar2 in each layout pass.
                        if (this.Bar.Visible)
                        {
                            this.Bar2.Top = this.Bar.Top + this.Bar.Height + 2;
                        }
                        else
                        {
                            if (this.lText.Visible)
                            {
                                this.Bar2.Top = this.lText.Top + this.lText.Height + 5;
                            }
                            else
                            {
                                if (this.lTitle.Visible)
                                {
                                    this.Bar2.Top = this.lTitle.Top + this.lTitle.Height + 5;
                                }
                                else
                                {
                                    // With no image, Bar or label visible, Bar2 is centred
                                    // vertically: (137 - 18) / 2 = 59 at the designer size.
                                    this.Bar2.Top = (this.Height - this.Bar2.Height) / 2;
                                }
                            }
                        }
                    }
                }
            }
        }

        // 根据可见性设置 Image
        private void SetImage()
        {
            if (this.Image.Visible)
            {
                if (this.Bar.Visible && this.Bar2.Visible)
                {
                    // Centres the image together with both bars, then shifts it down 5. For
                    // example: (137 - 48 - 12 - 18 - 5) / 2 + 5 = 32.
                    this.Image.Top = (this.Height - this.Image.Height - this.Bar.Height - this.Bar2.Height - 5) / 2 + 5;
                }
                else
                {
                    if (this.Bar.Visible)
                    {
                        this.Image.Top = (this.Height - this.Image.Height - this.Bar.Height - 5) / 2 + 5;
                    }
                    else
                    {
                        if (this.Bar2.Visible)
                        {
                            // With only Bar2 visible the 5 px gap is not subtracted, so (137 - 48
                            // - 18) / 2 + 5 = 40.
                            this.Image.Top = (this.Height - this.Image.Height - this.Bar2.Height) / 2 + 5;
                        }
                        else
                        {
                            this.Image.Top = (this.Height - this.Image.Height) / 2;
                        }
                    }
                }

                // The image lines up with the bars' left edge, 20 after Load. When neither label
                // is visible it is centred horizontally instead, (329 - 48) / 2 = 140.
                this.Image.Left = this.Bar.Left;

                if (this.lTitle.Visible == false && this.lText.Visible == false)
                {
                    this.Image.Left = (this.Width - this.Image.Width) / 2;
                }
            }
        }

        // 设置窗体的初始化位置
        private void SetPositionLocation()
        {
            // With no parent, for example after Show() or ShowDialog() with no owner, the location
            // is left as it is. Because the timer calls this every 200 ms, the box follows a
            // parent that moves.
            if (this.ParentControl != null)
            {
                if (Universal.Is<Form>(this.ParentControl))
                {
                    // For a Form parent the box is centred over the parent, plus half a caption
                    // height. For example, parent Left 100 and Width 500 with this width 329 gives
                    // 100 + 171 / 2 = 185.
                    this.Left = this.ParentControl.Left + ((this.ParentControl.Width - this.Width) / 2);
                    this.Top = this.ParentControl.Top + ((this.ParentControl.Height - this.Height) / 2) + (SystemInformation.CaptionHeight / 2);
                }
                else
                {
                    // For a control parent the summed Left/Top from GetLeft and GetTop are used,
                    // plus 4 px across and a full caption height down, since those sums include no
                    // border or caption.
                    this.Left = GetLeft(this.ParentControl) + ((this.ParentControl.Width - this.Width) / 2) + 4;
                    this.Top = GetTop(this.ParentControl) + ((this.ParentControl.Height - this.Height) / 2) + SystemInformation.CaptionHeight;
                }
            }
        }

        // 设置进度条进度
        public void SetProgressValue(double value, double maxValue, bool percentage)
        {
            // Without percentage the raw values are shown, so 3 and 8 give "3/8", formatted with
            // the current culture.
            if (percentage == false)
            {
                this.InnerValueText = value + "/" + maxValue;
            }
            else
            {
                // The ratio is scaled to 0 to 100 and truncated, not rounded: 3 of 8 gives 37.5,
                // which becomes "37%".
                this.InnerValueText = (int)((value / maxValue) * 100) + "%";
            }
        }

        // 根据可见性设置 textLabel
        private void SetTextLabel()
        {
            if (this.lText.Visible && this.lText.Visible)
            {
                if (this.Image.Visible)
                {
                    // Beside the image the text starts 10 px right of it, and its Top is measured
                    // up from the image bottom using the title's height.
                    this.lText.Left = this.Image.Left + this.Image.Width + 10;
                    this.lText.Top = (this.Image.Top + this.Image.Height) - this.lTitle.Height - 2;
                }
                else
                {
                    if (this.Bar.Visible && this.Bar2.Visible)
                    {
                        // Centres the block of title (if visible), text and both bars, then moves
                        // the text below the title. Example with title 12 and text 12: the title
                        // offset is 17, and the text lands title.Top + 17.
                        this.lText.Top = (this.Height - this.lText.Height - this.Bar.Height - 5 - this.Bar2.Height - 5 - (this.lTitle.Visible ? this.lTitle.Height + 5 : 0)) / 2 + (this.lTitle.Visible ? this.lTitle.Height + 5 : 0);
                    }
                    else
                    {
                        if (this.Bar.Visible)
                        {
                            this.lText.Top = (this.Height - this.lText.Height - this.Bar.Height - 5 - (this.lTitle.Visible ? this.lTitle.Height + 5 : 0)) / 2 + (this.lTitle.Visible ? this.lTitle.Height + 5 : 0);
                        }
                        else
                        {
                            if (this.Bar2.Visible)
                            {
                                // For example, height 137, text 12, Bar2 18 and a visible title:
                                // (137 - 12 - 18 - 5 - 17) / 2 + 17 = 42 + 17 = 59, which is 5 px
                                // under a title at 42.
                                this.lText.Top = (this.Height - this.lText.Height - this.Bar2.Height - 5 - (this.lTitle.Visible ? this.lTitle.Height + 5 : 0)) / 2 + (this.lTitle.Visible ? this.lTitle.Height + 5 : 0);
                            }
                            else
                            {
                                this.lText.Top = (this.Height - this.lText.Height - (this.lTitle.Visible ? this.lTitle.Height + 5 : 0)) / 2 + (this.lTitle.Visible ? this.lTitle.Height + 5 : 0);
                            }
                        }
                    }

                    // Without the image the text aligns with the bars' left edge.
                    this.lText.Left = this.Bar.Left;
                }
            }
        }

        // 根据可见性设置 titleLabel
        private void SetTitleLabel()
        {
            if (this.lTitle.Visible)
            {
                // Next to the image the title sits 2 px below its top and 10 px right of it. The
                // early return keeps the Left = Bar.Left below from overriding this.
                if (this.Image.Visible)
                {
                    this.lTitle.Top = this.Image.Top + 2;
                    this.lTitle.Left = this.Image.Left + this.Image.Width + 10;
                    return;
                }

                if (this.Bar.Visible && this.Bar2.Visible)
                {
                    this.lTitle.Top = (this.Height - this.lTitle.Height - this.Bar.Height - 5 - this.Bar2.Height - 5 - (this.lText.Visible ? this.lText.Height + 5 : 0)) / 2;
                }
                else
                {
                    if (this.Bar.Visible)
                    {
                        this.lTitle.Top = (this.Height - this.lTitle.Height - this.Bar.Height - 5 - (this.lText.Visible ? this.lText.Height + 5 : 0)) / 2;
                    }
                    else
                    {
                        if (this.Bar2.Visible)
                        {
                            // Centres the block of title, optional text and Bar2 with 5 px gaps.
                            // For example: (137 - 12 - 18 - 5 - 17) / 2 = 42.
                            this.lTitle.Top = (this.Height - this.lTitle.Height - this.Bar2.Height - 5 - (this.lText.Visible ? this.lText.Height + 5 : 0)) / 2;
                        }
                        else
                        {
                            this.lTitle.Top = (this.Height - this.lTitle.Height - (this.lText.Visible ? this.lText.Height + 5 : 0)) / 2;
                        }
                    }
                }

                this.lTitle.Left = this.Bar.Left;
            }
        }

        // 根据可见性设置 valueLabel
        private void SetValueLabel()
        {
            if (this.lValue.Visible)
            {
                // The value label shares a row with the text label when that is visible, otherwise
                // with the title; its Left is left unchanged.
                if (this.lText.Visible || this.lTitle.Visible)
                {
                    this.lValue.Top = this.lText.Visible ? this.lText.Top : this.lTitle.Top;
                }
                else
                {
                    this.lValue.Visible = false;

                    if (this.Bar.Visible && this.Bar2.Visible)
                    {
                        this.lValue.Top = (this.Height - this.lValue.Height - this.Bar.Height - 5 - this.Bar2.Height - 5) / 2;
                    }
                    else
                    {
                        if (this.Bar.Visible)
                        {
                            this.lValue.Top = (this.Height - this.lValue.Height - this.Bar.Height - 5) / 2;
                        }
                        else
                        {
                            if (this.Bar2.Visible)
                            {
                                this.lValue.Top = (this.Height - this.lValue.Height - this.Bar2.Height - 5) / 2;
                            }
                            else
                            {
                                this.lValue.Top = (this.Height - this.lValue.Height) / 2;
                            }
                        }
                    }
                }
            }
        }

        // 重写基类的 Show 方法，设置给线程传值的类型
        public new void Show()
        {
            // A null owner also clears any earlier ParentControl, so the box is not repositioned.
            this.Show(null);
        }

        // 重写基类的 Show 方法，设置给线程传值的类型
        public new void Show(IWin32Window owner)
        {
            // Because these methods hide Form.Show with new, a call through a Form or Control
            // reference goes straight to the base and skips this assignment. ParentControl must be
            // set before base.Show, since Load reads it to position the form.
            this.ParentControl = owner as Control;

            base.Show(owner);
        }

        // 重写基类的 ShowDialog 方法，设置给线程传值的类型
        public new void ShowDialog()
        {
            this.ShowDialog(null);
        }

        // 重写基类的 ShowDialog 方法，设置给线程传值的类型
        public new void ShowDialog(IWin32Window owner)
        {
            // Same ordering as Show: Load runs while ShowDialog is showing the form and reads
            // ParentControl. The call blocks until the form closes, and the DialogResult is
            // discarded.
            this.ParentControl = owner as Control;

            base.ShowDialog(owner);
        }
        #region Properties

        // 获取或设置一个值，表示是否自动调整进度条（提示文本，百分比文本，进图条，圆形进度条）的位置和大小，默认情况下自动调整
        public bool AutoAdjustment
        {
            get
            {
                // The flag is simply the timer's Enabled state. Turning it off stops the 200 ms
                // relayout, but Load still does one pass and the InnerVisible setters still
                // trigger one.
                return this.timer.Enabled;
            }

            set
            {
                this.timer.Enabled = value;
            }
        }

        // 一级进度条
        public ProgressBar Bar
        {
            get
            {
                // pBar1 starts hidden in InitializeComponent, so only Bar2 shows until
                // InnerVisible or Bar.Visible is set.
                return this.pBar1;
            }
        }

        // 获取进度条2组件
        public ProgressBar Bar2
        {
            get
            {
                return this.pBar2;
            }
        }

        // 获取或设置一个值，表示按 Esc 键时能否关闭窗体（好比警告标志），默认情况下，支持按 Esc 键关闭窗体
        public bool EnabledEscapeKey
        {
            get
            {
                // Read only when a key is released, in ProgressForm_KeyUp.
                return this._enabledEscapeKey;
            }

            set
            {
                this._enabledEscapeKey = value;
            }
        }

        // 获取或设置一个值，表示是否已经调用了 FormClosing 事件，为此可以对 End 事件引发的影响 《只能由线程的用户代码来修改》
        public bool FormClosingComplete
        {
            get
            {
                // False means __run raises End right after Run returns. True means __run skips End
                // and ProgressForm_FormClosing raises it when the form closes.
                return this._formClosingComplete;
            }

            set
            {
                this._formClosingComplete = value;
            }
        }

        // 图片组件
        public PictureBox Image
        {
            get
            {
                // loadingImage uses AutoSize, so its Width and Height follow the image, and the
                // layout methods read them each pass.
                return this.loadingImage;
            }
        }

        // 获取或设置一个值，指示控件是否已启用，默认为启用
        [DispId(-514)]
        [Localizable(true)]
        public bool InnerEnabled
        {
            get
            {
                // Like every Inner* property, the read or write is wrapped in
                // Universal.InvokeSynchronizeFunc with the control it touches, the same helper
                // __run uses to close the form.
                return Universal.InvokeSynchronizeFunc<bool>(this.Bar, p => this.Bar.Enabled);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Enabled = value);
            }
        }

        // 获取或设置一个值，指示控件是否已启用，默认为启用
        [DispId(-514)]
        [Localizable(true)]
        public bool InnerEnabled2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<bool>(this.Bar2, p => this.Bar2.Enabled);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Enabled = value);
            }
        }

        // 获取或设置控件的高度（以像素为单位）。
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Always)]
        public int InnerHeight
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar, p => this.Bar.Height);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Height = value);
            }
        }

        // 获取或设置控件的高度（以像素为单位）。
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Always)]
        public int InnerHeight2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar2, p => this.Bar2.Height);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Height = value);
            }
        }

        // 界面层的左侧坐标值
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Always)]
        public int InnerLeft
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar, p => this.Bar.Left);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Left = value);
            }
        }

        // 界面层的左侧坐标值
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Always)]
        public int InnerLeft2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar2, p => this.Bar2.Left);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Left = value);
            }
        }

        // 获取或设置控件相对于其父控件的左上角坐标。
        [Localizable(true)]
        public Point InnerLocation
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<Point>(this.Bar, p => this.Bar.Location);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Location = value);
            }
        }

        // 获取或设置控件相对于其父控件的左上角坐标。
        [Localizable(true)]
        public Point InnerLocation2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<Point>(this.Bar2, p => this.Bar2.Location);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Location = value);
            }
        }

        // 获取或设置在宽型条形图例的动画速度（以毫秒为单位）。
        [DefaultValue(100)]
        public int InnerMarqueeAnimationSpeed
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar, p => this.Bar.MarqueeAnimationSpeed);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.MarqueeAnimationSpeed = value);
            }
        }

        // 获取或设置在宽型条形图例的动画速度（以毫秒为单位）。
        [DefaultValue(100)]
        public int InnerMarqueeAnimationSpeed2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar2, p => this.Bar2.MarqueeAnimationSpeed);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.MarqueeAnimationSpeed = value);
            }
        }

        // 获取或设置 System.Windows.Forms.ProgressBar 的值最大值
        [DefaultValue(100), RefreshProperties(RefreshProperties.Repaint)]
        public int InnerMaximum
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar, p => this.Bar.Maximum);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Maximum = value);
            }
        }

        // 获取或设置 System.Windows.Forms.ProgressBar 的值最大值
        [DefaultValue(100), RefreshProperties(RefreshProperties.Repaint)]
        public int InnerMaximum2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar2, p => this.Bar2.Maximum);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Maximum = value);
            }
        }

        // 获取或设置 System.Windows.Forms.ProgressBar 的最小值
        [DefaultValue(0), RefreshProperties(RefreshProperties.Repaint)]
        public int InnerMinimum
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar, p => this.Bar.Minimum);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Minimum = value);
            }
        }

        // 获取或设置 System.Windows.Forms.ProgressBar 的最小值
        [DefaultValue(0), RefreshProperties(RefreshProperties.Repaint)]
        public int InnerMinimum2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar2, p => this.Bar2.Minimum);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Minimum = value);
            }
        }

        // 获取或设置 System.Windows.Forms.ProgressBar 的进度条前景的样式
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public ProgressBarStyle InnerStyle
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<ProgressBarStyle>(this.Bar, p => this.Bar.Style);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Style = value);
            }
        }

        // 获取或设置 System.Windows.Forms.ProgressBar 的进度条前景的样式
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public ProgressBarStyle InnerStyle2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<ProgressBarStyle>(this.Bar2, p => this.Bar2.Style);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Style = value);
            }
        }

        // 获取或设置控件中的文本。
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        [SettingsBindable(true)]
        public string InnerText
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<string>(this.lText, p => this.lText.Text);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.lText, p => this.lText.Text = value);
            }
        }

        // 获取或设置控件中的文本。
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        [SettingsBindable(true)]
        public string InnerTitle
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<string>(this.lTitle, p => this.lTitle.Text);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.lTitle, p => this.lTitle.Text = value);
            }
        }

        // 界面层的 Top 坐标点高度值
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Always)]
        public int InnerTop
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar, p => this.Bar.Top);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Top = value);
            }
        }

        // 界面层的 Top 坐标点高度值
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Always)]
        public int InnerTop2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar2, p => this.Bar2.Top);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Top = value);
            }
        }

        // 获取或设置进度条的当前值到 System.Windows.Forms.ProgressBar.Maximum
        [DefaultValue(0), Bindable(true)]
        public int InnerValue
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar, p => this.Bar.Value);
            }

            set
            {
                // ProgressBar.Value throws ArgumentOutOfRangeException for a value outside Minimum
                // to Maximum, so set InnerMinimum and InnerMaximum first.
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Value = value);
            }
        }

        // 获取或设置进度条的当前值到 System.Windows.Forms.ProgressBar.Maximum
        [DefaultValue(0), Bindable(true)]
        public int InnerValue2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar2, p => this.Bar2.Value);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Value = value);
            }
        }

        // 百分比文本
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        [SettingsBindable(true)]
        public string InnerValueText
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<string>(this.lValue, p => this.lValue.Text);
            }

            set
            {
                // SetProgressValue writes its "x/y" or "n%" text through this property.
                Universal.InvokeSynchronizeFunc(this.lValue, p => this.lValue.Text = value);
            }
        }

        // 获取或设置一个值，指示是否显示控件。
        [Localizable(true)]
        public bool InnerVisible
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<bool>(this.Bar, p => this.Bar.Visible);
            }

            set
            {
                // After the visibility change a layout pass runs at once instead of waiting up to
                // 200 ms for the timer, so the other parts shift immediately.
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Visible = value);

                Universal.InvokeSynchronizeFunc(this, p => this.AutoAdjustmentPositionLocation(null, null));
            }
        }

        // 获取或设置一个值，指示是否显示控件。
        [Localizable(true)]
        public bool InnerVisible2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<bool>(this.Bar2, p => this.Bar2.Visible);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Visible = value);

                Universal.InvokeSynchronizeFunc(this, p => this.AutoAdjustmentPositionLocation(null, null));
            }
        }

        // 获取或设置控件的宽度（以像素为单位）。
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Always)]
        public int InnerWidth
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar, p => this.Bar.Width);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Width = value);
            }
        }

        // 获取或设置控件的宽度（以像素为单位）。
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Always)]
        public int InnerWidth2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar2, p => this.Bar2.Width);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Width = value);
            }
        }

        // 获取或设置将线程当作后台线程还是前台线程
        public bool IsBackground
        {
            get
            {
                // Acts on the current RunThread only. Setting it on a finished thread throws
                // ThreadStateException, and a thread replaced in OnRun starts again as foreground.
                return this.RunThread.IsBackground;
            }

            set
            {
                this.RunThread.IsBackground = value;
            }
        }

        // 获取或设置父控件《只适用于 Show 方法，ShowDialog 方法根本上已经决定了 Owner》
        public Control ParentControl
        {
            get
            {
                // Show and ShowDialog overwrite this with their owner, so a value set before
                // showing is lost. Setting it after showing makes the timer move the box over the
                // new parent.
                return this._parentControl;
            }

            set
            {
                this._parentControl = value;
            }
        }

        // 过程结果
        public RunResult Result
        {
            get
            {
                // A single RunResult is created in the constructor and passed to every Run and End
                // call; OnRun does not make a new one.
                return this._result;
            }
        }

        // 过程线程
        protected Thread RunThread
        {
            get
            {
                // Both the constructor and OnRun bind the thread to the virtual __run, so a
                // subclass override changes what every run executes.
                return this._runThread;
            }

            set
            {
                this._runThread = value;
            }
        }

        // 获取或设置 System.Windows.Forms.ProgressBar 进度条递增的量
        [DefaultValue(10)]
        public int StepValue
        {
            get
            {
                // Step is the amount ProgressBar.PerformStep adds; the constructor sets it to 1,
                // whatever the DefaultValue attribute says.
                return Universal.InvokeSynchronizeFunc<int>(this.Bar, p => this.Bar.Step);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar, p => this.Bar.Step = value);
            }
        }

        // 获取或设置 System.Windows.Forms.ProgressBar 进度条递增的量
        [DefaultValue(10)]
        public int StepValue2
        {
            get
            {
                return Universal.InvokeSynchronizeFunc<int>(this.Bar2, p => this.Bar2.Step);
            }

            set
            {
                Universal.InvokeSynchronizeFunc(this.Bar2, p => this.Bar2.Step = value);
            }
        }

        // 获取组件
        public Label lText
        {
            get
            {
                // The label is returned directly, so access from the Run thread through these
                // label properties skips the Universal.InvokeSynchronizeFunc wrapping that
                // InnerText and InnerTitle apply.
                return this.textLabel;
            }
        }

        // 获取组件
        public Label lTitle
        {
            get
            {
                return this.titleLabel;
            }
        }

        // 获取组件
        public Label lValue
        {
            get
            {
                return this.valueLabel;
            }
        }
        #endregion
    }
}
