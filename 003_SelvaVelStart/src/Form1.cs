/*
 * Runs a small always-on-top launcher window with one button and version label for each of the
 * Server, ServerLog, ServerMap and ServerUI components, plus a StartAll button. A 500 ms timer
 * calls Utility.CheckProcess with each component's mutexName and stores the result in a bool
 * field. A component's button is enabled only while its check returns false. Clicks re-check
 * before calling Utility.StartProcess, so a launch never depends on a flag that may be up to 500
 * ms old.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaVelStart
{
	public class Form1 : Form
	{
		private IContainer components = null;

		private Button btnServer;

		private Button btnUI;

		private Button btnLog;

		private Button btnMap;

		private Timer sysTimer;

		private bool bServer;

		private bool bServerUI;

		private bool bServerLog;

		private bool bServerMap;

		private string mainVersion;

		private Button btnAll;

		private Label labelServer;

		private Label labelLog;

		private Label labelMap;

		private Label labelUI;

		/// <summary>
		/// The timer is created after InitializeComponent so the controls exist before the first
		/// Tick. A Windows Forms timer ticks on the UI thread, so the handlers can set control
		/// properties directly.
		/// </summary>
		public Form1()
		{
			this.InitializeComponent();
			this.sysTimer = new System.Windows.Forms.Timer();
			this.sysTimer.Interval = 500;
			this.sysTimer.Tick += new System.EventHandler(this.OnSysTimerTick);
			this.sysTimer.Start();
		}

		/// <summary>
		/// The four checks refresh their flags before btnAllRefresh reads them, so StartAll matches
		/// this tick's results.
		/// </summary>
		private void OnSysTimerTick(object sender, EventArgs e)
		{
			this.CheckMainVersion();
			this.CheckServer();
			this.CheckLog();
			this.CheckMap();
			this.CheckUI();
			this.btnAllRefresh();
		}

		/// <summary>
		/// When GetMainVersion returns null, the previous window title is kept.
		/// </summary>
		private void CheckMainVersion()
		{
			this.mainVersion = Utility.GetMainVersion();
			bool flag = this.mainVersion != null;
			if (flag)
			{
				this.Text = this.mainVersion;
			}
		}


		/// <summary>
		/// Disabled only when all four flags are true. If only Server is running, the result is
		/// false and StartAll stays enabled.
		/// </summary>
		private void btnAllRefresh()
		{
			bool flag = this.bServer && this.bServerLog && this.bServerMap && this.bServerUI;
			if (flag)
			{


				this.btnAll.Enabled = false;
			}
			else
			{
				this.btnAll.Enabled = true;
			}
		}

		private void CheckServer()
		{
			this.bServer = Utility.CheckProcess(PathConfig.ServerConfig.mutexName);
			this.ServerRefresh();
		}

		private void ServerRefresh()
		{
			bool flag = !this.bServer;
			if (flag)
			{

				this.btnServer.Enabled = true;
			}
			else
			{

				this.btnServer.Enabled = false;
			}
			this.labelServer.Text = PathConfig.ServerConfig.version;
		}

		/// <summary>
		/// Re-checks instead of trusting bServer, since a click can arrive between ticks. The
		/// executable name is mutexName with ".exe" appended.
		/// </summary>
		private void StartServer()
		{
			this.CheckServer();
			bool flag = this.bServer;
			if (!flag)
			{
				Utility.StartProcess(PathConfig.ServerConfig.path, PathConfig.ServerConfig.mutexName + ".exe");
			}
		}

		private void CheckUI()
		{
			this.bServerUI = Utility.CheckProcess(PathConfig.ServerUIConfig.mutexName);
			this.UIRefresh();
		}

		private void UIRefresh()
		{
			bool flag = !this.bServerUI;
			if (flag)
			{

				this.btnUI.Enabled = true;
			}
			else
			{

				this.btnUI.Enabled = false;
			}
			this.labelUI.Text = PathConfig.ServerUIConfig.version;
		}

		private void StartUI()
		{
			this.CheckUI();
			bool flag = this.bServerUI;
			if (!flag)
			{
				Utility.StartProcess(PathConfig.ServerUIConfig.path, PathConfig.ServerUIConfig.mutexName + ".exe");
			}
		}

		private void CheckLog()
		{
			this.bServerLog = Utility.CheckProcess(PathConfig.ServerLogConfig.mutexName);
			this.LogRefresh();
		}

		private void LogRefresh()
		{
			bool flag = !this.bServerLog;
			if (flag)
			{

				this.btnLog.Enabled = true;
			}
			else
			{

				this.btnLog.Enabled = false;
			}
			this.labelLog.Text = PathConfig.ServerLogConfig.version;
		}

		private void StartLog()
		{
			this.CheckLog();
			bool flag = this.bServerLog;
			if (!flag)
			{
				Utility.StartProcess(PathConfig.ServerLogConfig.path, PathConfig.ServerLogConfig.mutexName + ".exe");
			}
		}

		private void CheckMap()
		{
			this.bServerMap = Utility.CheckProcess(PathConfig.ServerMapConfig.mutexName);
			this.MapRefresh();
		}

		private void MapRefresh()
		{
			bool flag = !this.bServerMap;
			if (flag)
			{

				this.btnMap.Enabled = true;
			}
			else
			{

				this.btnMap.Enabled = false;
			}
			this.labelMap.Text = PathConfig.ServerMapConfig.version;
		}

		private void StartMap()
		{
			this.CheckMap();
			bool flag = this.bServerMap;
			if (!flag)
			{
				Utility.StartProcess(PathConfig.ServerMapConfig.path, PathConfig.ServerMapConfig.mutexName + ".exe");
			}
		}

		private void btnServer_Click(object sender, EventArgs e)
		{
			this.StartServer();
		}

		private void btnLog_Click(object sender, EventArgs e)
		{
			this.StartLog();
		}

		private void btnMap_Click(object sender, EventArgs e)
		{
			this.StartMap();
		}

		private void btnUI_Click(object sender, EventArgs e)
		{
			this.StartUI();
		}

		/// <summary>
		/// Each Start method does its own check, so running components are skipped and only the
		/// rest launch, in this order.
		/// </summary>
		private void btnAll_Click(object sender, EventArgs e)
		{
			this.StartServer();
			this.StartLog();
			this.StartMap();
			this.StartUI();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Stacks the buttons 39 pixels apart, each with a "-.-" label to its right. Equal Minimum
		/// and MaximumSize fix the window at 200x240.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnServer = new System.Windows.Forms.Button();
			this.btnUI = new System.Windows.Forms.Button();
			this.btnLog = new System.Windows.Forms.Button();
			this.btnMap = new System.Windows.Forms.Button();
			this.btnAll = new System.Windows.Forms.Button();
			this.labelServer = new System.Windows.Forms.Label();
			this.labelLog = new System.Windows.Forms.Label();
			this.labelMap = new System.Windows.Forms.Label();
			this.labelUI = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.btnServer.Location = new System.Drawing.Point(12, 10);
			this.btnServer.Name = "btnServer";
			this.btnServer.Size = new System.Drawing.Size(75, 33);
			this.btnServer.TabIndex = 0;
			this.btnServer.Text = "Server";
			this.btnServer.UseVisualStyleBackColor = true;
			this.btnServer.Click += new System.EventHandler(this.btnServer_Click);
			this.btnUI.Location = new System.Drawing.Point(12, 127);
			this.btnUI.Name = "btnUI";
			this.btnUI.Size = new System.Drawing.Size(75, 33);
			this.btnUI.TabIndex = 1;
			this.btnUI.Text = "ServerUI";
			this.btnUI.UseVisualStyleBackColor = true;
			this.btnUI.Click += new System.EventHandler(this.btnUI_Click);
			this.btnLog.Location = new System.Drawing.Point(12, 49);
			this.btnLog.Name = "btnLog";
			this.btnLog.Size = new System.Drawing.Size(75, 33);
			this.btnLog.TabIndex = 2;
			this.btnLog.Text = "ServerLog";
			this.btnLog.UseVisualStyleBackColor = true;
			this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
			this.btnMap.Location = new System.Drawing.Point(12, 88);
			this.btnMap.Name = "btnMap";
			this.btnMap.Size = new System.Drawing.Size(75, 33);
			this.btnMap.TabIndex = 3;
			this.btnMap.Text = "ServerMap";
			this.btnMap.UseVisualStyleBackColor = true;
			this.btnMap.Click += new System.EventHandler(this.btnMap_Click);
			this.btnAll.Location = new System.Drawing.Point(12, 166);
			this.btnAll.Name = "btnAll";
			this.btnAll.Size = new System.Drawing.Size(75, 33);
			this.btnAll.TabIndex = 4;
			this.btnAll.Text = "StartAll";
			this.btnAll.UseVisualStyleBackColor = true;
			this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
			this.labelServer.AutoSize = true;
			this.labelServer.Location = new System.Drawing.Point(112, 20);
			this.labelServer.Name = "labelServer";
			this.labelServer.Size = new System.Drawing.Size(23, 12);
			this.labelServer.TabIndex = 5;
			this.labelServer.Text = "-.-";
			this.labelLog.AutoSize = true;
			this.labelLog.Location = new System.Drawing.Point(112, 59);
			this.labelLog.Name = "labelLog";
			this.labelLog.Size = new System.Drawing.Size(23, 12);
			this.labelLog.TabIndex = 6;
			this.labelLog.Text = "-.-";
			this.labelMap.AutoSize = true;
			this.labelMap.Location = new System.Drawing.Point(112, 98);
			this.labelMap.Name = "labelMap";
			this.labelMap.Size = new System.Drawing.Size(23, 12);
			this.labelMap.TabIndex = 7;
			this.labelMap.Text = "-.-";
			this.labelUI.AutoSize = true;
			this.labelUI.Location = new System.Drawing.Point(112, 137);
			this.labelUI.Name = "labelUI";
			this.labelUI.Size = new System.Drawing.Size(23, 12);
			this.labelUI.TabIndex = 9;
			this.labelUI.Text = "-.-";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(184, 202);
			this.Controls.Add(this.labelUI);
			this.Controls.Add(this.labelMap);
			this.Controls.Add(this.labelLog);
			this.Controls.Add(this.labelServer);
			this.Controls.Add(this.btnAll);
			this.Controls.Add(this.btnMap);
			this.Controls.Add(this.btnLog);
			this.Controls.Add(this.btnUI);
			this.Controls.Add(this.btnServer);
			this.MaximumSize = new System.Drawing.Size(200, 240);
			this.MinimumSize = new System.Drawing.Size(200, 240);
			this.Name = "Form1";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Form1";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
