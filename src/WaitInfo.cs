/*
 * Shows a non-modal progress dialog for a directory analysis, kept as one static instance that
 * ShowWaitDialog creates or reuses and centres on the parent. The caller gets UpdateMethod and
 * calls it once per item. Calls with no text count the items. The first call with text switches to
 * a second phase, which drives the progress bar, the remaining time, the files per second and the
 * end time. Each call returns whether the user cancelled, either with Escape or with the cancel
 * link.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;

namespace com.mivenia.xfilesort
{
	public class WaitInfo : Form, IDisposable
	{
		private System.ComponentModel.IContainer components;
		private Label _lblMessage;
		private Label _lblProgress;
		private Label label1;
		private Label _lblPattern;
		private Label _lblCount;
		private Label _lblRoot;
		private Label label3;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel _lblRestTime;
		private ToolStripStatusLabel _lblRemainingTime;
		private ToolStripStatusLabel _lblFilePerSecon;
		private ToolStripStatusLabel _lblFilesPerSec;
		private ToolStripProgressBar _progressBar;
		private ToolStripStatusLabel _lblFinish;
		private ToolStripStatusLabel _lblEnde;
		private ToolStripStatusLabel _lblFinishedTime;
		private ToolStripStatusLabel _lblRestVal;
		private ToolStripStatusLabel _lblFpsVal;
		private LinkLabel _btnCancel;
		/// <summary>
		/// Set by Escape or the cancel link and returned from every UpdateWaitInfo call, so the
		/// caller's loop can stop.
		/// </summary>
		private bool _wasCancelled;
		
		/// <summary>
		/// Cleared on cancel or dispose, so the next ShowWaitDialog builds a fresh dialog.
		/// </summary>
		private static WaitInfo _instance;
		
		/// <summary>
		/// In the first phase this holds the total call count; it is then reset and counts the
		/// items processed.
		/// </summary>
		long _countFiles;
		/// <summary>
		/// False during counting; it becomes true on the first non-empty progress text and never
		/// goes back.
		/// </summary>
		private bool _startingGetFiles;
		private static Stopwatch _stopwatch;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitInfo));
			this._lblMessage = new System.Windows.Forms.Label();
			this._lblProgress = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._lblPattern = new System.Windows.Forms.Label();
			this._lblCount = new System.Windows.Forms.Label();
			this._lblRoot = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this._lblRestTime = new System.Windows.Forms.ToolStripStatusLabel();
			this._lblRemainingTime = new System.Windows.Forms.ToolStripStatusLabel();
			this._lblRestVal = new System.Windows.Forms.ToolStripStatusLabel();
			this._lblFilePerSecon = new System.Windows.Forms.ToolStripStatusLabel();
			this._lblFilesPerSec = new System.Windows.Forms.ToolStripStatusLabel();
			this._lblFpsVal = new System.Windows.Forms.ToolStripStatusLabel();
			this._lblFinish = new System.Windows.Forms.ToolStripStatusLabel();
			this._lblEnde = new System.Windows.Forms.ToolStripStatusLabel();
			this._lblFinishedTime = new System.Windows.Forms.ToolStripStatusLabel();
			this._progressBar = new System.Windows.Forms.ToolStripProgressBar();
			_btnCancel = new System.Windows.Forms.LinkLabel();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _lblMessage
			// 
			this._lblMessage.AutoSize = true;
			this._lblMessage.Location = new System.Drawing.Point(12, 11);
			this._lblMessage.Name = "_lblMessage";
			this._lblMessage.Size = new System.Drawing.Size(301, 13);
			this._lblMessage.TabIndex = 9;
			this._lblMessage.Text = "Bitte warten Sie, während die Verzeichnisse analysiert werden.";
			
			// 
			// _lblProgress
			// 
			this._lblProgress.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
			this._lblProgress.AutoEllipsis = true;
			this._lblProgress.Location = new System.Drawing.Point(12, 62);
			this._lblProgress.Name = "_lblProgress";
			this._lblProgress.Size = new System.Drawing.Size(470, 13);
			this._lblProgress.TabIndex = 10;
			this._lblProgress.Text = "...";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "Startverzeichnis";
			// 
			// _lblPattern
			// 
			this._lblPattern.AutoSize = true;
			this._lblPattern.Location = new System.Drawing.Point(119, 49);
			this._lblPattern.Name = "_lblPattern";
			this._lblPattern.Size = new System.Drawing.Size(18, 13);
			this._lblPattern.TabIndex = 13;
			this._lblPattern.Text = "*.*";
			// 
			// _lblCount
			// 
			this._lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this._lblCount.Location = new System.Drawing.Point(403, 11);
			this._lblCount.Name = "_lblCount";
			this._lblCount.Size = new System.Drawing.Size(66, 13);
			this._lblCount.TabIndex = 14;
			this._lblCount.Text = "---";
			this._lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// _lblRoot
			// 
			this._lblRoot.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
			this._lblRoot.AutoEllipsis = true;
			this._lblRoot.Location = new System.Drawing.Point(119, 36);
			this._lblRoot.Name = "_lblRoot";
			this._lblRoot.Size = new System.Drawing.Size(262, 13);
			this._lblRoot.TabIndex = 16;
			this._lblRoot.Text = "c:\\";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 13);
			this.label3.TabIndex = 15;
			this.label3.Text = "Suchmuster:";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this._lblRestTime,
			this._lblRemainingTime,
			this._lblRestVal,
			this._lblFilePerSecon,
			this._lblFilesPerSec,
			this._lblFpsVal,
			this._lblFinish,
			this._lblEnde,
			this._lblFinishedTime,
			this._progressBar});
			this.statusStrip1.Location = new System.Drawing.Point(0, 93);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(497, 22);
			this.statusStrip1.TabIndex = 23;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// _lblRestTime
			// 
			this._lblRestTime.Name = "_lblRestTime";
			this._lblRestTime.Size = new System.Drawing.Size(47, 17);
			this._lblRestTime.Text = "Restzeit";
			this._lblRestTime.Visible = false;
			// 
			// _lblRemainingTime
			// 
			this._lblRemainingTime.Name = "_lblRemainingTime";
			this._lblRemainingTime.Size = new System.Drawing.Size(10, 17);
			this._lblRemainingTime.Text = " ";
			// 
			// _lblRestVal
			// 
			this._lblRestVal.Name = "_lblRestVal";
			this._lblRestVal.Size = new System.Drawing.Size(150, 17);
			this._lblRestVal.Spring = true;
			this._lblRestVal.Text = " ";
			// 
			// _lblFilePerSecon
			// 
			this._lblFilePerSecon.Name = "_lblFilePerSecon";
			this._lblFilePerSecon.Size = new System.Drawing.Size(57, 17);
			this._lblFilePerSecon.Text = "Dateien/s";
			this._lblFilePerSecon.Visible = false;
			// 
			// _lblFilesPerSec
			// 
			this._lblFilesPerSec.Name = "_lblFilesPerSec";
			this._lblFilesPerSec.Size = new System.Drawing.Size(10, 17);
			this._lblFilesPerSec.Text = " ";
			// 
			// _lblFpsVal
			// 
			this._lblFpsVal.Name = "_lblFpsVal";
			this._lblFpsVal.Size = new System.Drawing.Size(150, 17);
			this._lblFpsVal.Spring = true;
			this._lblFpsVal.Text = " ";
			// 
			// _lblFinish
			// 
			this._lblFinish.Name = "_lblFinish";
			this._lblFinish.Size = new System.Drawing.Size(33, 17);
			this._lblFinish.Text = "Ende";
			this._lblFinish.Visible = false;
			// 
			// _lblEnde
			// 
			this._lblEnde.Name = "_lblEnde";
			this._lblEnde.Size = new System.Drawing.Size(10, 17);
			this._lblEnde.Text = " ";
			// 
			// _lblFinishedTime
			// 
			this._lblFinishedTime.Name = "_lblFinishedTime";
			this._lblFinishedTime.Size = new System.Drawing.Size(150, 17);
			this._lblFinishedTime.Spring = true;
			// 
			// _progressBar
			// 
			this._progressBar.Name = "_progressBar";
			this._progressBar.Size = new System.Drawing.Size(100, 16);
			this._progressBar.Visible = false;
			// 
			// _btnCancel
			// 
			this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this._btnCancel.AutoSize = true;
			this._btnCancel.Location = new System.Drawing.Point(387, 36);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(98, 13);
			this._btnCancel.TabIndex = 24;
			this._btnCancel.TabStop = true;
			this._btnCancel.Text = "Analyse abbrechen";
			this._btnCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnCancelClicked);
			// 
			// WaitInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(497, 115);
			this.ControlBox = false;
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this._lblRoot);
			this.Controls.Add(this.label3);
			this.Controls.Add(this._lblCount);
			this.Controls.Add(this._lblPattern);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._lblProgress);
			this.Controls.Add(this._lblMessage);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1000, 179);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(464, 100);
			this.Name = "WaitInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Analysiere Verzeichnisse ...";
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		
		public delegate bool UpdateWaitInfoDelegate(string progress);

		
		private bool StatusVisible
		{
			set
			{
				_lblRestTime.Visible = value;
				_lblRestVal.Visible = value;
				_lblFilePerSecon.Visible = value;
				_lblFpsVal.Visible = value;
				_lblFinish.Visible = value;
				_lblFinishedTime.Visible = value;
				
			}
		}
		
		
		public UpdateWaitInfoDelegate UpdateMethod 
		{
			get {return new UpdateWaitInfoDelegate(UpdateWaitInfo);}
		}
		
		
		public string Pattern
		{
			set {_lblPattern.Text = value;}
		}
		
		
		public string Root
		{
			set {_lblRoot.Text = value;}
		}

		
		private string Message
		{
			set 
			{
				_lblMessage.Text = value;
				Refresh();
			}
		}
		
		
		/// <summary>
		/// The setter zeroes the bar and starts the static stopwatch, which ShowWaitDialog must
		/// have created first.
		/// </summary>
		public int MaxCount
		{
			get {return _progressBar.Maximum;}
			set
			{
				_progressBar.Value = 0;
				_progressBar.Minimum = 0;
				_progressBar.Maximum = value;
				_progressBar.Visible = true;
				
				_lblRemainingTime.Visible = true;
				_lblFilesPerSec.Visible = true;
				
				_stopwatch.Start();
			
			}
		}
		
		protected WaitInfo()
		{
			InitializeComponent();
			_wasCancelled = false;
			_countFiles = 0;
			KeyDown += new KeyEventHandler(OnKeyDown);
		}


		public static WaitInfo ShowWaitDialog(Form parent, string message, String pattern, string root)
		{
			if (_instance == null)
			{
				Cursor.Current = Cursors.WaitCursor;

				_instance = new WaitInfo();
				_instance.StartPosition = FormStartPosition.Manual;
				
				
				_stopwatch = new Stopwatch();
			}
            // Integer centring: a parent at X=100 that is 800 wide gives 100 + (800-497)/2 = 251.
            _instance.Location = new Point(parent.Location.X + (parent.Width - _instance.Width)/2,
                parent.Location.Y + (parent.Height - _instance.Height)/2);
			_instance.Message = message;
			_instance.Pattern = pattern;
			_instance.Root = root;
			_instance.Show(parent);

			return _instance;
		}
		
		
		private bool UpdateWaitInfo(string progress)
		{
			if(!_startingGetFiles && String.IsNullOrEmpty(progress))
			{
				_lblProgress.Text = "ermittle Datenvolumen...";
			}
			else
			{
				
				if(_startingGetFiles == false)
				{
					_startingGetFiles = true;
					
					// For example, 500 counting calls make 500 the bar maximum before the count
					// restarts from zero.
					MaxCount = (int)_countFiles;
					_countFiles = 0;
					StatusVisible = true;
				}
				
				_lblProgress.Text = progress;
			}
			
			if(_startingGetFiles)
			{
				_progressBar.Value = (int)_countFiles;
				
			}
			
			_countFiles++;
			
			if(_startingGetFiles)
			{
				long time = _stopwatch.ElapsedMilliseconds;
				int restVal = MaxCount - (int)_countFiles;
				// The ms-per-file value is integer-divided first: 2000 ms after 100 files with
				// MaxCount 500 gives 400 * 20 / 1000 = 8 seconds.
				long restZeitinSec =  restVal * ( time / _countFiles )  / 1000;
				
				// The same figures give 1000 / 20 = 50 files per second, truncated to a whole
				// number.
				double filesPerSec = (int)( 1000.0 / ((double)time / _countFiles ));
				
				
			
				// An estimate under one second clears all three fields instead of showing zero.
				if(restZeitinSec > 0)
				{
					_lblRemainingTime.Text = TimeSpan.FromSeconds(restZeitinSec).ToString();
					_lblFilesPerSec.Text = filesPerSec.ToString(System.Globalization.CultureInfo.InvariantCulture);
					_lblEnde.Text = DateTime.Now.AddSeconds(restZeitinSec).ToShortTimeString();
				}
				else
				{
                    _lblFilesPerSec.Text = "";
                    _lblRemainingTime.Text = "";
                    _lblEnde.Text = "";
				}
				
				
				
				
			}
			
			
			
			_lblCount.Text = _countFiles.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Refresh();
			// Pumps pending messages so cancel clicks and key presses are handled during the
			// caller's loop.
			Application.DoEvents();
			return _wasCancelled;
		}
		
		
		void OnKeyDown(Object sender, KeyEventArgs e)
		{
			
			switch (e.KeyCode)
			{
				case Keys.Escape:
					// Escape cancels like the cancel link.
					_wasCancelled = true;
					_instance = null;
					Close();
					break;
				default:
					break;
			}
		}
		
		
		private void BtnCancelClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			
			_wasCancelled= true;
			_instance.Close();
			_instance = null;
		}
		
		#region IDisposable implementation
		/// <summary>
		/// Restores the default cursor and closes the shared dialog if it is still open.
		/// </summary>
		void IDisposable.Dispose()
		{
			Cursor.Current = Cursors.Default;
			if (_instance != null)
			{
				_instance.Close();
				_instance = null;
			}
		}
		#endregion
	}
}
