/*
 * Shows a modal text-input dialog with message-box style buttons, an optional system icon and an
 * optional auto-close countdown, and returns the typed text together with the chosen result. The
 * static Show overloads fill in defaults and forward to ShowFORM. ShowFORM configures a fresh
 * instance and runs UpdateForm for the icon, sizing, button captions and fallback result. It then
 * shows the form modally and copies the text and result out before the form is disposed. The click
 * handlers map a button's position to a DialogResult according to Buttons. When Timeout is above
 * zero, Load starts a background thread that counts down on the default button's caption and then
 * fires that button's handler by name.
 */
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
	public class AppInputBox : Form
	{
		/// <summary>
		/// Which button set UpdateForm lays out and how the three click handlers translate a
		/// position into a result; read again by run() only indirectly through DefaultButton.
		/// </summary>
		private MessageBoxButtons _buttons;
		/// <summary>
		/// Chooses which button receives focus in UpdateForm and which caption and click handler
		/// the countdown in run() drives; any value other than Button1 or Button2 is treated as the
		/// third button.
		/// </summary>
		private MessageBoxDefaultButton _defaultButton;
		/// <summary>
		/// Backing store for the DialogResult property declared below, which hides
		/// Form.DialogResult, so the click handlers and ShowFORM read and write this field rather
		/// than the base form's result.
		/// </summary>
		private DialogResult _dialogResult;
		/// <summary>
		/// Backing store for the Icon property below, which hides Form.Icon; it holds a
		/// MessageBoxIcon that UpdateForm turns into a bitmap and a beep.
		/// </summary>
		private MessageBoxIcon _icon;
		/// <summary>
		/// Set by UpdateForm so that Load does not lay the form out a second time after ShowFORM
		/// has already called UpdateForm.
		/// </summary>
		private bool _isupdate = false;
		/// <summary>
		/// Countdown length in seconds, since run() sleeps 1000 ms per tick; zero or negative means
		/// no countdown thread is started.
		/// </summary>
		private int _timeout;
		private System.ComponentModel.IContainer components;

		private Button 按钮1;
		private Button 按钮2;
		private Button 按钮3;
		private Panel 控制面板;
		private PictureBox 消息图标;
		private Panel 消息面板;
		private TextBox 消息内容;
		/// <summary>
		/// Background thread running run(); created only in Load when Timeout is positive, and
		/// handed to ThreadExt.Abort when the form closes.
		/// </summary>
		private Threading.Thread runThread;

		/// <summary>
		/// Sets defaults through the hiding properties (no icon, a single OK button, first button
		/// as default), so a bare instance is usable before ShowFORM overrides them.
		/// </summary>
		public AppInputBox()
		{
			InitializeComponent();
			Icon = MessageBoxIcon.None;
			Buttons = MessageBoxButtons.OK;
			DefaultButton = MessageBoxDefaultButton.Button1;
		}

		/// <summary>
		/// Load lays out the form only if UpdateForm has not already run, then starts the countdown
		/// when Timeout is positive. The FormClosing hook passes the thread to ThreadExt.Abort so
		/// that a manual close ends the countdown too.
		/// </summary>
		private void AppMessageBox_Load(object sender, EventArgs e)
		{
			if (!_isupdate)
			{
				UpdateForm();
			}
			//倒计时
			if (Timeout > 0)
			{
				runThread = new Threading.Thread(new Threading.ThreadStart(run));
				runThread.Start();
				FormClosing += delegate { Snail.Universal.ThreadExt.Abort(runThread); };
			}
		}

		/// <summary>
		/// The leftmost button maps to the first choice of each set: OK, Abort, Yes or Retry.
		/// Buttons values not listed, including MessageBoxButtons.OK, give OK. The chosen value
		/// goes into the hiding DialogResult property, which is what ShowFORM later reports.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			switch (Buttons)
			{
				case MessageBoxButtons.OKCancel:
					DialogResult = Windows.Forms.DialogResult.OK;
					break;

				case MessageBoxButtons.AbortRetryIgnore:
					DialogResult = Windows.Forms.DialogResult.Abort;
					break;

				case MessageBoxButtons.YesNoCancel:
					DialogResult = Windows.Forms.DialogResult.Yes;
					break;

				case MessageBoxButtons.YesNo:
					DialogResult = Windows.Forms.DialogResult.Yes;
					break;

				case MessageBoxButtons.RetryCancel:
					DialogResult = Windows.Forms.DialogResult.Retry;
					break;

				default:
					DialogResult = Windows.Forms.DialogResult.OK;
					break;
			}
			Close();
		}

		/// <summary>
		/// The second button maps to Cancel, Retry, No or Cancel depending on the set; with the
		/// single-button default set, where it is hidden, it yields None.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			switch (Buttons)
			{
				case MessageBoxButtons.OKCancel:
					DialogResult = Windows.Forms.DialogResult.Cancel;
					break;

				case MessageBoxButtons.AbortRetryIgnore:
					DialogResult = Windows.Forms.DialogResult.Retry;
					break;

				case MessageBoxButtons.YesNoCancel:
					DialogResult = Windows.Forms.DialogResult.No;
					break;

				case MessageBoxButtons.YesNo:
					DialogResult = Windows.Forms.DialogResult.No;
					break;

				case MessageBoxButtons.RetryCancel:
					DialogResult = Windows.Forms.DialogResult.Cancel;
					break;

				default:
					DialogResult = Windows.Forms.DialogResult.None;
					break;
			}
			Close();
		}

		/// <summary>
		/// The third button only has a meaning in AbortRetryIgnore (Ignore) and YesNoCancel
		/// (Cancel). Every other set yields None, which is also what a countdown produces when
		/// DefaultButton points at a hidden third button.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			switch (Buttons)
			{
				case MessageBoxButtons.OKCancel:
					DialogResult = Windows.Forms.DialogResult.None;
					break;

				case MessageBoxButtons.AbortRetryIgnore:
					DialogResult = Windows.Forms.DialogResult.Ignore;
					break;

				case MessageBoxButtons.YesNoCancel:
					DialogResult = Windows.Forms.DialogResult.Cancel;
					break;

				case MessageBoxButtons.YesNo:
					DialogResult = Windows.Forms.DialogResult.None;
					break;

				case MessageBoxButtons.RetryCancel:
					DialogResult = Windows.Forms.DialogResult.None;
					break;

				default:
					DialogResult = Windows.Forms.DialogResult.None;
					break;
			}
			Close();
		}

		/// <summary>
		/// 倒计时
		/// </summary>
		private void run()
		{
			// The default button's caption is read once, before the loop, so the countdown suffix
			// added on later ticks is never fed back in.
			string buttonText = "";
			// Starting one below Timeout makes the caption show Timeout-1 down to 0 and the close
			// land on the Timeout-th tick. For Timeout = 3: "(2)" after 1 s, "(1)" after 2 s,
			// "(0)" after 3 s, then TIME is -1 and the click fires.
			int TIME = Timeout - 1;
			if (DefaultButton == MessageBoxDefaultButton.Button1)
			{
				buttonText = 按钮1.Text;
			}
			else if (DefaultButton == MessageBoxDefaultButton.Button2)
			{
				buttonText = 按钮2.Text;
			}
			else
			{
				buttonText = 按钮3.Text;
			}
			// Captions with a mnemonic carry a bracketed hotkey, e.g. "是(&Y)" becomes "是", so the
			// countdown bracket replaces it instead of being appended after it. Captions without
			// "&" are used whole.
			if (buttonText.Contains("&"))
			{
				buttonText = buttonText.Substring(0, buttonText.IndexOf("("));
			}
			// Exactly one of the three branches below matches on each tick, so TIME drops by one
			// per second. Captions are set through Snail.Universal.SetSynchronizeProperty rather
			// than directly because this loop runs off the UI thread.
			while (true)
			{
				System.Threading.Thread.Sleep(1000);
				if (DefaultButton == MessageBoxDefaultButton.Button1)
				{
					Snail.Universal.SetSynchronizeProperty(按钮1, "Text", buttonText + "(" + TIME-- + ")");
				}

				if (DefaultButton == MessageBoxDefaultButton.Button2)
				{
					Snail.Universal.SetSynchronizeProperty(按钮2, "Text", buttonText + "(" + TIME-- + ")");
				}

				if (DefaultButton != MessageBoxDefaultButton.Button1 && DefaultButton != MessageBoxDefaultButton.Button2)
				{
					Snail.Universal.SetSynchronizeProperty(按钮3, "Text", buttonText + "(" + TIME-- + ")");
				}

				// When the count runs out, the default button's handler is invoked by its method
				// name as a string. Renaming button1_Click, button2_Click or button3_Click
				// therefore breaks this path without a compile error. The handler receives a null
				// sender.
				if (TIME < 0)
				{
					if (DefaultButton == MessageBoxDefaultButton.Button1)
					{
						Snail.Universal.InvokeSynchronizeMethod(this, "button1_Click", new object[] { null, EventArgs.Empty });
					}
					if (DefaultButton == MessageBoxDefaultButton.Button2)
					{
						Snail.Universal.InvokeSynchronizeMethod(this, "button2_Click", new object[] { null, EventArgs.Empty });
					}
					if (DefaultButton != MessageBoxDefaultButton.Button1 && DefaultButton != MessageBoxDefaultButton.Button2)
					{
						Snail.Universal.InvokeSynchronizeMethod(this, "button3_Click", new object[] { null, EventArgs.Empty });
					}
					break;
				}
			}
		}

		/// <summary>
		/// Every Show overload forwards to ShowFORM, supplying defaults for whatever it omits: no
		/// owner (centred on screen), empty caption (replaced by the default title), OK only, no
		/// icon, first button as default, timeout 0 (no countdown), single-line input and height 0
		/// (raised to 40).
		/// </summary>
		public static AppBoxResult Show(string text)
		{
			return ShowFORM(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false, 0);
		}

		public static AppBoxResult Show(string text, bool multiline)
		{
			return ShowFORM(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, multiline, 0);
		}

		public static AppBoxResult Show(string text, int timeout)
		{
			return ShowFORM(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, 0);
		}

		public static AppBoxResult Show(string text, string caption)
		{
			return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text)
		{
			return ShowFORM(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false, 0);
		}

		public static AppBoxResult Show(string text, int timeout, bool multiline)
		{
			return ShowFORM(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, 0);
		}

		public static AppBoxResult Show(string text, string caption, bool multiline)
		{
			return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, multiline, 0);
		}

		public static AppBoxResult Show(string text, string caption, int timeout)
		{
			return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, 0);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons)
		{
			return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, bool multiline)
		{
			return ShowFORM(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, multiline, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, int timeout)
		{
			return ShowFORM(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption)
		{
			return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false, 0);
		}

		/// <summary>
		/// inputBoxHeight only has a visible effect together with multiline = true, because
		/// ShowFORM applies it to the TextBox after setting Multiline, and a single-line TextBox
		/// keeps a height set by its font.
		/// </summary>
		public static AppBoxResult Show(string text, int timeout, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(string text, string caption, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(string text, string caption, int timeout, bool multiline)
		{
			return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, 0);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, bool multiline)
		{
			return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, multiline, 0);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, int timeout)
		{
			return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, 0);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, false, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, int timeout, bool multiline)
		{
			return ShowFORM(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, bool multiline)
		{
			return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, multiline, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, int timeout)
		{
			return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
		{
			return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false, 0);
		}

		public static AppBoxResult Show(string text, string caption, int timeout, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, int timeout, bool multiline)
		{
			return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, 0);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool multiline)
		{
			return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, multiline, 0);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout)
		{
			return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, false, 0);
		}

		/// <summary>
		/// Overloads taking a defaultButton also decide which caption shows the countdown and which
		/// handler a timeout triggers. Pointing it at a button the chosen set hides still runs that
		/// hidden button's handler.
		/// </summary>
		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return ShowFORM(null, text, caption, buttons, icon, defaultButton, 0, false, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, int timeout, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, int timeout, bool multiline)
		{
			return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, bool multiline)
		{
			return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, multiline, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, int timeout)
		{
			return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, false, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, false, 0);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, int timeout, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout, bool multiline)
		{
			return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, multiline, 0);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool multiline)
		{
			return ShowFORM(null, text, caption, buttons, icon, defaultButton, 0, multiline, 0);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout)
		{
			return ShowFORM(null, text, caption, buttons, icon, defaultButton, timeout, false, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, int timeout, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, int timeout, bool multiline)
		{
			return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool multiline)
		{
			return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, multiline, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout)
		{
			return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, false, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return ShowFORM(owner, text, caption, buttons, icon, defaultButton, 0, false, 0);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(null, text, caption, buttons, icon, defaultButton, 0, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout, bool multiline)
		{
			return ShowFORM(null, text, caption, buttons, icon, defaultButton, timeout, multiline, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, int timeout, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, timeout, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout, bool multiline)
		{
			return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, multiline, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool multiline)
		{
			return ShowFORM(owner, text, caption, buttons, icon, defaultButton, 0, multiline, 0);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout)
		{
			return ShowFORM(owner, text, caption, buttons, icon, defaultButton, timeout, false, 0);
		}

		public static AppBoxResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(null, text, caption, buttons, icon, defaultButton, timeout, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, timeout, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool multiline, int inputBoxHeight)
		{
			return ShowFORM(owner, text, caption, buttons, icon, defaultButton, 0, multiline, inputBoxHeight);
		}

		public static AppBoxResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout, bool multiline)
		{
			return ShowFORM(owner, text, caption, buttons, icon, defaultButton, timeout, multiline, 0);
		}

		/// <summary>
		/// Builds, lays out and shows the dialog modally, then returns the input and the result.
		/// Text and result are copied inside the using block, before Dispose runs, while the
		/// TextBox still exists. The result comes from the hiding DialogResult property, so closing
		/// without a click returns the fallback that UpdateForm chose, e.g. Cancel for OKCancel.
		/// </summary>
		public static AppBoxResult ShowFORM(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout, bool multiline, int inputBoxHeight)
		{
			AppBoxResult Result = new AppBoxResult();
			AppInputBox box = new AppInputBox();
			using (box)
			{
				box.Buttons = buttons;
				box.DefaultButton = defaultButton;
				box.InputText = text;
				// Multiline is set before Height so that a multi-line box can take the requested
				// height.
				box.InputBox.Multiline = multiline;
				// Heights at or below 40 are raised to 40: 0 or 25 becomes 40, while 120 stays
				// 120.
				box.InputBox.Height = inputBoxHeight <= 40 ? 40 : inputBoxHeight;
				box.Icon = icon;
				// A null or empty caption gets the built-in default title; any other text is used
				// as given.
				box.Text = caption == null || string.Empty.Equals(caption) ? "系统提示" : caption;
				box.Timeout = timeout;
				// Calling UpdateForm here sets _isupdate, so the Load handler skips its own layout
				// pass. Layout therefore reflects the values assigned just above.
				box.UpdateForm();
				// With no owner the dialog centres on screen. With an owner it is shown modally to
				// that window and centred on it.
				if (null == owner)
				{
					box.StartPosition = FormStartPosition.CenterScreen;
					box.ShowDialog();
				}
				else
				{
					box.StartPosition = FormStartPosition.CenterParent;
					box.ShowDialog(owner);
				}
				Result.InputText = box.InputText;
				Result.DResult = box.DialogResult;
			}
			box = null;
			return Result;
		}

		/// <summary>
		/// Turns the configured Icon, Buttons and DefaultButton into the visible form. In order, it
		/// picks the icon bitmap, sizes the text box, panel and form, and sets button captions and
		/// visibility. It also stores the result to report if the form closes without a click,
		/// positions the buttons right-aligned, focuses the default one and beeps for an icon.
		/// </summary>
		private void UpdateForm()
		{
			_isupdate = true;
			bool HasICON = true;
			// Each bitmap comes from ToBitmap, which creates a new image; Dispose releases it
			// through 消息图标.Image.
			if (Icon == MessageBoxIcon.Asterisk)
			{
				消息图标.Image = SystemIcons.Asterisk.ToBitmap();
			}
			else if (Icon == MessageBoxIcon.Hand)
			{
				消息图标.Image = SystemIcons.Error.ToBitmap();
			}
			else if (Icon == MessageBoxIcon.Exclamation)
			{
				消息图标.Image = SystemIcons.Exclamation.ToBitmap();
			}
			else if (Icon == MessageBoxIcon.Hand)
			{
				消息图标.Image = SystemIcons.Hand.ToBitmap();
			}
			else if (Icon == MessageBoxIcon.Asterisk)
			{
				消息图标.Image = SystemIcons.Information.ToBitmap();
			}
			else if (Icon == MessageBoxIcon.Question)
			{
				消息图标.Image = SystemIcons.Question.ToBitmap();
			}
			else if (Icon == MessageBoxIcon.Hand)
			{
				消息图标.Image = SystemIcons.Error.ToBitmap();
			}
			else if (Icon == MessageBoxIcon.Exclamation)
			{
				消息图标.Image = SystemIcons.Warning.ToBitmap();
			}
			else
			{
				// With no recognised icon the picture box is hidden, and the layout below leaves
				// no space for it.
				HasICON = false;
				消息图标.Visible = false;
			}
			// The text box starts past the icon plus a 25 px gap, or at the panel edge when there
			// is no icon.
			消息内容.Left = HasICON ? 消息图标.Width + 25 : 0;

			// Form width is the text box width plus 30, plus icon width and 15 when an icon shows.
			// With the designer's 280 px box: 310 without an icon, 357 with a 32 px icon. Height
			// is the panel height plus 76; a 40 px multi-line box gives a 70 px panel and a 146 px
			// form.
			Width = 消息内容.Width + 30 + (HasICON ? 消息图标.Width + 15 : 0);
			消息面板.Height = 消息内容.Height + 30;
			Height = 消息面板.Height + 76;
			if (Width < 250)
			{
				Width = 250;
			}

			// Each case sets captions and visibility and also the fallback result returned when
			// the form closes without a button click. Hidden buttons get placeholder captions.
			// AbortRetryIgnore and YesNo also call SetCloseButtonEnabled(this, false).
			switch (Buttons)
			{
				case MessageBoxButtons.OKCancel:
					按钮1.Visible = true;
					按钮1.Text = "确定";
					按钮2.Visible = true;
					按钮2.Text = "取消";
					按钮3.Visible = false;
					按钮3.Text = "button3";
					DialogResult = Windows.Forms.DialogResult.Cancel;
					break;

				case MessageBoxButtons.AbortRetryIgnore:
					Snail.Universal.SetCloseButtonEnabled(this, false);
					按钮1.Visible = true;
					按钮1.Text = "终止(&A)";
					按钮2.Visible = true;
					按钮2.Text = "重试(&R)";
					按钮3.Visible = true;
					按钮3.Text = "忽略(&I)";
					DialogResult = Windows.Forms.DialogResult.Ignore;
					break;

				case MessageBoxButtons.YesNoCancel:
					按钮1.Visible = true;
					按钮1.Text = "是(&Y)";
					按钮2.Visible = true;
					按钮2.Text = "否(&N)";
					按钮3.Visible = true;
					按钮3.Text = "取消";
					DialogResult = Windows.Forms.DialogResult.Cancel;
					break;

				case MessageBoxButtons.YesNo:
					Snail.Universal.SetCloseButtonEnabled(this, false);
					按钮1.Visible = true;
					按钮1.Text = "是(&Y)";
					按钮2.Visible = true;
					按钮2.Text = "否(&N)";
					按钮3.Visible = false;
					按钮3.Text = "button3";
					DialogResult = Windows.Forms.DialogResult.No;
					break;

				case MessageBoxButtons.RetryCancel:
					按钮1.Visible = true;
					按钮1.Text = "重试(&R)";
					按钮2.Visible = true;
					按钮2.Text = "取消";
					按钮3.Visible = false;
					按钮3.Text = "button3";
					DialogResult = Windows.Forms.DialogResult.Cancel;
					break;

				default:
					按钮1.Visible = true;
					按钮1.Text = "确定";
					按钮2.Visible = false;
					按钮2.Text = "button2";
					按钮3.Visible = false;
					按钮3.Text = "button3";
					DialogResult = Windows.Forms.DialogResult.OK;
					break;
			}
			// H is the vertical margin that centres the buttons in the bottom panel, reused as the
			// horizontal gap. With the designer sizes, (48 - 28) / 2 = 10.
			int BW = 0;//按钮占用了的宽度
			int H = (控制面板.Height - 按钮1.Height) / 2;
			// Buttons are placed right to left, each H to the left of the previous one. With a 371
			// px panel and 75 px buttons: 按钮3 at 286, 按钮2 at 201, 按钮1 at 116. BW for three buttons
			// is 5 * 10 + 3 * 75 = 275, and the form is widened to at least that.
			if (按钮3.Visible)
			{
				BW = 5 * H + 按钮1.Width * 3;
				按钮3.Top = H;
				按钮3.Left = 控制面板.Width - (按钮3.Width + H);
				按钮2.Top = H;
				按钮2.Left = 控制面板.Width - (按钮2.Width + H) - (控制面板.Width - 按钮3.Left);
				按钮1.Top = H;
				按钮1.Left = 控制面板.Width - (按钮1.Width + H) - (控制面板.Width - 按钮2.Left);
			}
			else if (按钮2.Visible)
			{
				BW = 4 * H + 按钮1.Width * 2;
				按钮2.Top = H;
				按钮2.Left = 控制面板.Width - (按钮2.Width + H);
				按钮1.Top = H;
				按钮1.Left = 控制面板.Width - (按钮1.Width + H) - (控制面板.Width - 按钮2.Left);
			}
			else if (按钮1.Visible)
			{
				BW = 3 * H + 按钮1.Width;
				按钮1.Top = H;
				按钮1.Left = 控制面板.Width - (按钮1.Width + H);
			}
			if (Width < BW)
			{
				Width = BW;
			}

			// Only Button1 and Button2 are matched explicitly; any other value selects 按钮3,
			// matching how run() treats DefaultButton.
			switch (DefaultButton)
			{
				case MessageBoxDefaultButton.Button1:
					按钮1.Select();
					break;

				case MessageBoxDefaultButton.Button2:
					按钮2.Select();
					break;

				default:
					按钮3.Select();
					break;
			}

			// The 500 px cap is applied after the form width has been computed, so it does not
			// change the width set above.
			if (消息内容.Width > 500)
			{
				消息内容.Width = 500;
			}

			// The MessageBoxIcon value is passed straight to MessageBeep as a uint, since those
			// enum values equal the Win32 MB_ICON sound types. No icon means no beep.
			if (Icon != MessageBoxIcon.None)
			{
				Snail.Winapi.Systeminter.MessageBeep((uint)Icon);
			}
		}

		public MessageBoxButtons Buttons
		{
			get { return _buttons; }
			set { _buttons = value; }
		}

		public MessageBoxDefaultButton DefaultButton
		{
			get { return _defaultButton; }
			set { _defaultButton = value; }
		}

		/// <summary>
		/// Hides Form.DialogResult. Code typed as AppInputBox, including ShowFORM, reads this
		/// field. Code going through a Form reference sees the base form's own result instead.
		/// </summary>
		public DialogResult DialogResult
		{
			get { return _dialogResult; }
			set { _dialogResult = value; }
		}

		/// <summary>
		/// Hides Form.Icon with a MessageBoxIcon. Setting it only records the choice, and
		/// UpdateForm turns it into the displayed bitmap.
		/// </summary>
		public MessageBoxIcon Icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		/// <summary>
		/// Exposes the text box itself so that ShowFORM can set Multiline and Height before layout.
		/// </summary>
		public TextBox InputBox
		{
			get { return 消息内容; }
		}

		/// <summary>
		/// Reads and writes the text box directly: the prompt text goes in before the dialog opens
		/// and the user's edit comes out after it closes.
		/// </summary>
		public string InputText
		{
			get { return 消息内容.Text; }
			set { 消息内容.Text = value; }
		}

		/// <summary>
		/// Must be set before the form loads, since only Load reads it to decide whether to start
		/// the countdown thread.
		/// </summary>
		public int Timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}

		/// <summary>
		/// Besides the designer components, this releases the icon bitmap that UpdateForm created.
		/// The bitmap belongs to this form because each one comes from a fresh ToBitmap call.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing && 消息图标.Image != null)
			{
				消息图标.Image.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls at designer sizes that UpdateForm later adjusts: a white top panel
		/// with the icon and text box, and a filling bottom panel with three right-anchored 75×28
		/// buttons. It wires the three click handlers and the Load handler.
		/// </summary>
		private void InitializeComponent()
		{
			按钮1 = new Button();
			消息面板 = new Panel();
			消息内容 = new TextBox();
			消息图标 = new PictureBox();
			按钮2 = new Button();
			按钮3 = new Button();
			控制面板 = new Panel();
			消息面板.SuspendLayout();
			((ISupportInitialize)(消息图标)).BeginInit();
			控制面板.SuspendLayout();
			SuspendLayout();

			按钮1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			按钮1.Location = new System.Drawing.Point(125, 11);
			按钮1.Name = "按钮1";
			按钮1.Size = new System.Drawing.Size(75, 28);
			按钮1.TabIndex = 0;
			按钮1.Text = "按钮1";
			按钮1.UseVisualStyleBackColor = true;
			按钮1.Click += new EventHandler(button1_Click);

			消息面板.BackColor = System.Drawing.Color.White;
			消息面板.Controls.Add(消息内容);
			消息面板.Controls.Add(消息图标);
			消息面板.Dock = DockStyle.Top;
			消息面板.Location = new System.Drawing.Point(0, 0);
			消息面板.Name = "消息面板";
			消息面板.Size = new System.Drawing.Size(371, 68);
			消息面板.TabIndex = 5;

			消息内容.Location = new System.Drawing.Point(79, 15);
			消息内容.Name = "消息内容";
			消息内容.Size = new System.Drawing.Size(280, 21);
			消息内容.TabIndex = 6;

			消息图标.Location = new System.Drawing.Point(15, 15);
			消息图标.Name = "消息图标";
			消息图标.Size = new System.Drawing.Size(0, 0);
			消息图标.SizeMode = PictureBoxSizeMode.AutoSize;
			消息图标.TabIndex = 5;
			消息图标.TabStop = false;

			按钮2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			按钮2.Location = new System.Drawing.Point(206, 11);
			按钮2.Name = "按钮2";
			按钮2.Size = new System.Drawing.Size(75, 28);
			按钮2.TabIndex = 1;
			按钮2.Text = "按钮2";
			按钮2.UseVisualStyleBackColor = true;
			按钮2.Click += new EventHandler(button2_Click);

			按钮3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			按钮3.Location = new System.Drawing.Point(287, 11);
			按钮3.Name = "按钮3";
			按钮3.Size = new System.Drawing.Size(75, 28);
			按钮3.TabIndex = 2;
			按钮3.Text = "按钮3";
			按钮3.UseVisualStyleBackColor = true;
			按钮3.Click += new EventHandler(button3_Click);

			控制面板.Controls.Add(按钮1);
			控制面板.Controls.Add(按钮3);
			控制面板.Controls.Add(按钮2);
			控制面板.Dock = DockStyle.Fill;
			控制面板.Location = new System.Drawing.Point(0, 68);
			控制面板.Name = "控制面板";
			控制面板.Size = new System.Drawing.Size(371, 48);
			控制面板.TabIndex = 6;

			ClientSize = new System.Drawing.Size(371, 116);
			Controls.Add(控制面板);
			Controls.Add(消息面板);
			FormBorderStyle = Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AppInputBox";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Load += new EventHandler(AppMessageBox_Load);
			消息面板.ResumeLayout(false);
			消息面板.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(消息图标)).EndInit();
			控制面板.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
