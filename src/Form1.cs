/*
 * Runs a countdown timer in which the trackbar value is the only record of the remaining seconds,
 * from 0 to 3600. Scrolling sets that value and a one-second Timer tick lowers it by one,
 * redrawing the label and tray tooltip as mm:ss and playing wave files at 10:00, 5:00, a chosen
 * minute and 0:00 when their boxes are ticked. Start and Stop switch the timer, and Reset also
 * clears the value and alerts. Minimizing hides the window, and the tray icon and its menu restore
 * it, open the properties dialog or exit. Load reads position.ini and config.ini, and Closed
 * writes position.ini.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;                // for File IO
using System.Text;              // for StringBuilder

//　-------------------------------------
//　　Form1クラスの定義
//　--------------------------------------
namespace 試験タイマー
{
    public class Form1 : System.Windows.Forms.Form
    {
		// PlaySound
		[DllImport("winmm.dll", EntryPoint = "PlaySound")]
		private static extern bool PlaySound(string pszSound, IntPtr hmod, int fdwSound);

		/// <summary>
		/// Flags for the winmm PlaySound call; the code combines only SND_FILENAME with SND_ASYNC,
		/// so each named wave file plays without blocking the timer tick.
		/// </summary>
		const int SND_SYNC = 0;
		const int SND_ASYNC = 1;
		const int SND_LOOP = 8;
		const int SND_FILENAME = 0x00020000;
		const int SND_RESOURCE = 0x00040004;

		
		// ------------------------------------
		//　　Windowsフォーム デザイナで設定する変数
		// ------------------------------------
		//　フォーム部品
		private System.Windows.Forms.Label label_Display;
		/// <summary>
		/// The 5- and 10-minute alert boxes start disabled and are enabled only while the remaining
		/// time is at least 300 or 600 seconds.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_5_ago;
		private System.Windows.Forms.CheckBox checkBox_10_ago;
		private System.Windows.Forms.Button button_Start;
		private System.Windows.Forms.Button button_Stop;
		private System.Windows.Forms.TrackBar trackBar_Time;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button botton_Reset;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		/// <summary>
		/// Custom alert box; when enabled and checked it unlocks the minute spinner, whose range is
		/// 1 to 59.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_tuuti;

		//　必要なデザイナ変数
		private System.ComponentModel.IContainer components;

		//　プロパティーフォーム用の変数
		private Form2 PropathyForm = null;		//　プロパティフォーム用の変数

		//　アラーム用の変数
		private NumericUpDown numericUpDown_tuuti;

		
		// ------------------------------------
		//　　メソッド
		// ------------------------------------
		//　コンストラクタ
        public Form1()
        {
            //　Windowsフォーム デザイナ サポートに必要です。
            InitializeComponent();
        }

		//　フォームがデストラクタされるときにオーバーライドして、
		//　コンポーネントを破棄します。
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		// Windows フォーム デザイナで必要となるメソッドです。
        //　-------------------------------------------------
		//　　InitializeComponent メソッド
		//　-------------------------------------------------
		//　　Windows フォーム デザイナのサポートに必要なメソッドやぷろぱてぃ。
		//　　このメソッドの内容をコード エディタで変更しないでください。
		//　　コード エディタを使って、このメソッドの内容を変更するとおかしな挙動に陥ります。
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(試験タイマー.Form1));
			this.label_Display = new System.Windows.Forms.Label();
			this.checkBox_5_ago = new System.Windows.Forms.CheckBox();
			this.checkBox_10_ago = new System.Windows.Forms.CheckBox();
			this.trackBar_Time = new System.Windows.Forms.TrackBar();
			this.button_Start = new System.Windows.Forms.Button();
			this.button_Stop = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.botton_Reset = new System.Windows.Forms.Button();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.checkBox_tuuti = new System.Windows.Forms.CheckBox();
			this.numericUpDown_tuuti = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Time)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_tuuti)).BeginInit();
			this.SuspendLayout();
			// 
			// label_Display
			// 
			this.label_Display.BackColor = System.Drawing.Color.Black;
			this.label_Display.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_Display.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_Display.ForeColor = System.Drawing.Color.Lime;
			this.label_Display.Location = new System.Drawing.Point(24, 8);
			this.label_Display.Name = "label_Display";
			this.label_Display.Size = new System.Drawing.Size(144, 48);
			this.label_Display.TabIndex = 0;
			this.label_Display.Text = "00:00";
			this.label_Display.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkBox_5_ago
			// 
			this.checkBox_5_ago.Enabled = false;
			this.checkBox_5_ago.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_5_ago.Location = new System.Drawing.Point(184, 0);
			this.checkBox_5_ago.Name = "checkBox_5_ago";
			this.checkBox_5_ago.Size = new System.Drawing.Size(88, 16);
			this.checkBox_5_ago.TabIndex = 1;
			this.checkBox_5_ago.Text = " 5分前通知";
			// 
			// checkBox_10_ago
			// 
			this.checkBox_10_ago.Enabled = false;
			this.checkBox_10_ago.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_10_ago.Location = new System.Drawing.Point(184, 20);
			this.checkBox_10_ago.Name = "checkBox_10_ago";
			this.checkBox_10_ago.Size = new System.Drawing.Size(88, 16);
			this.checkBox_10_ago.TabIndex = 2;
			this.checkBox_10_ago.Text = "10分前通知";
			// 
			// trackBar_Time
			// 
			this.trackBar_Time.BackColor = System.Drawing.SystemColors.Control;
			this.trackBar_Time.LargeChange = 300;
			this.trackBar_Time.Location = new System.Drawing.Point(14, 64);
			this.trackBar_Time.Maximum = 3600;
			this.trackBar_Time.Name = "trackBar_Time";
			this.trackBar_Time.Size = new System.Drawing.Size(264, 45);
			this.trackBar_Time.TabIndex = 5;
			this.trackBar_Time.TickFrequency = 60;
			this.trackBar_Time.Scroll += new System.EventHandler(this.trackBar_Time_Scroll);
			// 
			// button_Start
			// 
			this.button_Start.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Start.Location = new System.Drawing.Point(22, 112);
			this.button_Start.Name = "button_Start";
			this.button_Start.Size = new System.Drawing.Size(112, 24);
			this.button_Start.TabIndex = 6;
			this.button_Start.Text = "START";
			this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
			// 
			// button_Stop
			// 
			this.button_Stop.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Stop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Stop.Location = new System.Drawing.Point(158, 112);
			this.button_Stop.Name = "button_Stop";
			this.button_Stop.Size = new System.Drawing.Size(112, 24);
			this.button_Stop.TabIndex = 7;
			this.button_Stop.Text = "STOP";
			this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// botton_Reset
			// 
			this.botton_Reset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.botton_Reset.Location = new System.Drawing.Point(22, 140);
			this.botton_Reset.Name = "botton_Reset";
			this.botton_Reset.Size = new System.Drawing.Size(250, 20);
			this.botton_Reset.TabIndex = 8;
			this.botton_Reset.Text = "RESET";
			this.botton_Reset.Click += new System.EventHandler(this.botton_Reset_Click);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenu1;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "00:00";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDown);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1,
																						 this.menuItem2,
																						 this.menuItem3});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "表示";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "プロパティ";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "終了";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// checkBox_tuuti
			// 
			this.checkBox_tuuti.Enabled = false;
			this.checkBox_tuuti.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_tuuti.Location = new System.Drawing.Point(184, 40);
			this.checkBox_tuuti.Name = "checkBox_tuuti";
			this.checkBox_tuuti.Size = new System.Drawing.Size(88, 16);
			this.checkBox_tuuti.TabIndex = 3;
			this.checkBox_tuuti.Text = "任意通知";
			this.checkBox_tuuti.CheckedChanged += new System.EventHandler(this.checkBox_tuuti_CheckedChanged);
			// 
			// numericUpDown_tuuti
			// 
			this.numericUpDown_tuuti.Enabled = false;
			this.numericUpDown_tuuti.Location = new System.Drawing.Point(256, 40);
			this.numericUpDown_tuuti.Maximum = new System.Decimal(new int[] {
																				59,
																				0,
																				0,
																				0});
			this.numericUpDown_tuuti.Minimum = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.numericUpDown_tuuti.Name = "numericUpDown_tuuti";
			this.numericUpDown_tuuti.Size = new System.Drawing.Size(32, 19);
			this.numericUpDown_tuuti.TabIndex = 4;
			this.numericUpDown_tuuti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_tuuti.Value = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			// 
			// Form1
			// 
			this.AcceptButton = this.button_Start;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.button_Stop;
			this.ClientSize = new System.Drawing.Size(292, 164);
			this.Controls.Add(this.numericUpDown_tuuti);
			this.Controls.Add(this.checkBox_tuuti);
			this.Controls.Add(this.botton_Reset);
			this.Controls.Add(this.trackBar_Time);
			this.Controls.Add(this.button_Stop);
			this.Controls.Add(this.button_Start);
			this.Controls.Add(this.checkBox_10_ago);
			this.Controls.Add(this.checkBox_5_ago);
			this.Controls.Add(this.label_Display);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Opacity = 0.7;
			this.Text = "試験タイマー";
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Closed += new System.EventHandler(this.Form1_Closed);
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Time)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_tuuti)).EndInit();
			this.ResumeLayout(false);
		}
		
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
		[STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }

		//　-------------------------------------
		//　　trackBar_Time_Scroll関数
		//　-------------------------------------
		//　　トラックバーをさわったときの処理
		private void trackBar_Time_Scroll(object sender, System.EventArgs e)
		{
			//　計測時間の設定
			int limit_time = trackBar_Time.Value;
			// Splits seconds for display; for example 754 gives 12 minutes and 34 seconds, shown
			// as 12:34.
			int limit_time_min = limit_time / 60;
			int limit_time_sec = limit_time % 60;

			//　ディスプレイの表示
			label_Display.Text = limit_time_min.ToString("00")+":" +limit_time_sec.ToString("00");
			notifyIcon1.Text = limit_time_min.ToString("00")+":" +limit_time_sec.ToString("00");

			//　1分以上の時のみチェックボックスを有効にする
			if( limit_time >= 60 ){
				// At a minute or more the custom alert box is usable and the spinner follows its
				// checked state; below a minute both are disabled, but Checked values are kept.
				checkBox_tuuti.Enabled = true;
				if(checkBox_tuuti.Checked){
					numericUpDown_tuuti.Enabled = true;
				}
				else{
					numericUpDown_tuuti.Enabled = false;
				}
			}
			else{
				checkBox_tuuti.Enabled = false;
				numericUpDown_tuuti.Enabled = false;
			}

			//　5分以上の時のみチェックボックスを有効にする
			if( limit_time >= 300 ){
				checkBox_5_ago.Enabled = true;
			}
			else{
				checkBox_5_ago.Enabled = false;
			}

			//　10分以上の時のみチェックボックスを有効にする
			if( limit_time >= 600 ){
				checkBox_10_ago.Enabled = true;
			}
			else{
				checkBox_10_ago.Enabled = false;
			}
 
		}

		//　--------------------------------------
		//　　button_Start_Click関数	
		//　--------------------------------------
		//　　スタートボタンを押したときの処理
		private void button_Start_Click(object sender, System.EventArgs e)
		{
			//　設定時間が０ではない場合のみタイマーを起動する
			int limit_time = trackBar_Time.Value;
			// At 0 the first tick would compute -1 and skip all work while the timer kept running,
			// so a zero setting is refused.
			if( limit_time > 0 ){
				//　タイマー起動
				timer1.Enabled = true;
			}
		}

		//　--------------------------------------
		//　　timer1_Tick関数
		//　--------------------------------------
		//　　タイマー1が発生したときの動作
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Each tick takes one second off the trackbar value itself, so a value of 301 becomes
			// 300 on this tick and is written back below.
			int limit_time = trackBar_Time.Value - 1;
				
			// A negative result only occurs when the value was already 0, and then the tick
			// changes nothing.
			if( limit_time >= 0 ){
				//　計測時間の設定
				int limit_time_min = limit_time / 60;
				int limit_time_sec = limit_time % 60;
				// Spinner minutes, later compared as seconds; a value of 3 matches when 180
				// seconds remain.
				int limit_time_tuuti = (int)numericUpDown_tuuti.Value;

				//　ディスプレイの表示
				label_Display.Text = limit_time_min.ToString("00")+":" +limit_time_sec.ToString("00");
				notifyIcon1.Text = limit_time_min.ToString("00")+":" +limit_time_sec.ToString("00");

				//　5分以上の時のみチェックボックスを有効にする
				if( limit_time >= 300 ){
					checkBox_5_ago.Enabled = true;
				}
				else{
					checkBox_5_ago.Enabled = false;
				}

				//　10分以上の時のみチェックボックスを有効にする
				if( limit_time >= 600 ){
					checkBox_10_ago.Enabled = true;
				}
				else{
					checkBox_10_ago.Enabled = false;
				}

				//　1分以上の時のみチェックボックスを有効にする
				if( limit_time >= 60 ){
					checkBox_tuuti.Enabled = true;
					numericUpDown_tuuti.Enabled = checkBox_tuuti.Checked;
				}
				else{
					checkBox_tuuti.Enabled = false;
					numericUpDown_tuuti.Enabled = false;
				}
 
				//　トラックバー表示を更新する
				trackBar_Time.Value = limit_time;
			
				//　5分・10分前・任意の時間に音を鳴らす
				if(limit_time == 300 && checkBox_5_ago.Checked==true ){
					// The checks use exact equality, so a sound plays on the tick that displays
					// 05:00 or 10:00; the file name is resolved relative to the working directory.
					PlaySound("5.wav", IntPtr.Zero ,SND_FILENAME | SND_ASYNC);
				}
				if(limit_time == 600 && checkBox_10_ago.Checked==true ){
					PlaySound("10.wav", IntPtr.Zero ,SND_FILENAME | SND_ASYNC);
				}
				// Custom alarm; with the spinner at 7 it plays when 420 seconds remain.
				if(limit_time == limit_time_tuuti*60 && checkBox_tuuti.Checked==true){
					PlaySound("alarm.wav", IntPtr.Zero ,SND_FILENAME | SND_ASYNC);
				}

				//　0になったら終了音を鳴らしてタイマーを停止する
				if( limit_time == 0 ){
					// The end sound plays and the timer is switched off, so later ticks do not run
					// and Start is needed again.
					PlaySound("end.wav", IntPtr.Zero ,SND_FILENAME | SND_ASYNC);
					timer1.Enabled = false;
				}
			}

		}

		//　--------------------------------------
		//　　button_Stop_Click関数
		//　--------------------------------------
		//　　ボタンストップクリック時の動作
		private void button_Stop_Click(object sender, System.EventArgs e)
		{
			//　　タイマー停止
			timer1.Enabled = false;

		}

		//　--------------------------------------
		//　　botton_Reset_Click関数
		//　--------------------------------------
		//　　リセットボタンクリック時の動作
		private void botton_Reset_Click(object sender, System.EventArgs e)
		{
			//　計測時間を初期化する
			trackBar_Time.Value = 0;

			//　ディスプレイの初期化
			label_Display.Text = "00:00" ;
			notifyIcon1.Text = "00:00" ;

			//　チェックボックスを初期化する
			checkBox_5_ago.Checked = false;
			// Checked is cleared as well as Enabled, so no alert stays armed for the next
			// countdown.
			checkBox_5_ago.Enabled = false;
			checkBox_10_ago.Checked = false;
			checkBox_10_ago.Enabled = false;

			//　任意ベルを初期化する
			numericUpDown_tuuti.Value = 1;
			numericUpDown_tuuti.Enabled = false;
			// Clearing Checked raises CheckedChanged, which also disables the spinner.
			checkBox_tuuti.Checked = false;
			checkBox_tuuti.Enabled = false;

			//　タイマー停止
			timer1.Enabled = false;
		}

		//　--------------------------------------
		//　　menuItem3_Click関数
		//　--------------------------------------
		//　　タスクトレイのアイコンエリアの終了メニューをクリックした場合
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			notifyIcon1.Visible = false;		//　古いメニューアイコンを削除したような
			
			//　プログラムの終了を通知する。
			System.Windows.Forms.Application.Exit();
		}
		
		//　--------------------------------------
		//　　Form1_Resize関数
		//　--------------------------------------
		//　　Form1が最小化されたらVisibleプロパティをfalseにする
		private void Form1_Resize(object sender, System.EventArgs e)
		{
			// Hiding a minimized window takes it off the taskbar; a left click on the tray icon or
			// its 表示 item brings it back.
			if ( WindowState == FormWindowState.Minimized )
				Visible = false;				//　Minimizedなら非表示（隠す）
		}

		//　--------------------------------------
		//　　menuItem2_Click関数
		//　--------------------------------------
		//　　プロパティをクリックした場合
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// A dialog is created only when none is live; ShowDialog blocks until it closes, and
			// it is then disposed, so the next click builds a fresh one.
			if( PropathyForm == null || PropathyForm.IsDisposed ){
				PropathyForm = new Form2();

				//　引数に自分を渡す
				PropathyForm.f1 = this;

				//　フォームを表示する
				PropathyForm.ShowDialog();
				PropathyForm.Dispose();
			}
		}

		//　--------------------------------------
		//　　menuItem1_Click関数
		//　--------------------------------------
		//　　表示メニューをクリックした場合
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			//	表示する
			Visible = true;
			// Setting Visible alone would leave a minimized window minimized, so the state is
			// reset and the window activated.
			if( WindowState == FormWindowState.Minimized ){
				//	最小化の状態だったら、それを解除して前面に表示する
				WindowState = FormWindowState.Normal;
				Activate();
			}
		}

		//　--------------------------------------
		//　　Form1_Closed関数
		//　--------------------------------------
		//　　フォームをクローズしたら位置情報を保存する
		private void Form1_Closed(object sender, System.EventArgs e)
		{
			//　最小化中は画面外の位置になるので、通常の状態の位置を書き出す
			Rectangle rs = DesktopBounds;
			if( WindowState == FormWindowState.Minimized ){
				// RestoreBounds is in screen coordinates, while DesktopBounds (read back on load)
				// is relative to the working area, so the work-area origin is subtracted; with a
				// work area starting at Y 30, a screen Y of 130 becomes 100.
				rs = RestoreBounds;
				rs.Offset( -SystemInformation.WorkingArea.X, -SystemInformation.WorkingArea.Y );
			}

			//　ウィンドウの位置情報を書き出す
			StreamWriter outpos = new StreamWriter("position.ini", false,System.Text.Encoding.Default );
			// Format is X then Y, one per line, which is the order both forms read on load.
			outpos.WriteLine(rs.Location.X.ToString());
			outpos.WriteLine(rs.Location.Y.ToString());

			//　保存して閉じる
			outpos.Close();
		}

		//　--------------------------------------
		//　　Form1_Load関数
		//　--------------------------------------
		//　　初期化時の動作
		private void Form1_Load(object sender, System.EventArgs e)
		{
			//　位置情報の読み込み
			// position.ini holds two integer lines. Without it, as at the first run, the window
			// stays where the system places it, and without config.ini below it keeps the
			// designer's always-on-top and opacity.
			if( File.Exists("position.ini") ){
				StreamReader infile = new StreamReader("position.ini" , System.Text.Encoding.Default );
				string startX = infile.ReadLine();
				string startY = infile.ReadLine();
				infile.Close();

				// Only the location comes from the file, and the size is fixed at 302 by 200; a
				// missing or non-numeric line makes int.Parse throw during Load.
				Rectangle rs = new Rectangle(int.Parse(startX),int.Parse(startY),302,200 );
				DesktopBounds = rs;
			}

			//　コンフィグ設定の読み込み
			if( File.Exists("config.ini") ){
				// Line one is the top-most flag and line two an opacity percent, both as written
				// by the properties dialog's OK.
				StreamReader reader = new StreamReader("config.ini" , System.Text.Encoding.Default );
				string checkbox_top = reader.ReadLine();
				string opacity = reader.ReadLine();
				reader.Close();

				//　最前面設定
				if( checkbox_top == "True" ){
					// Only the exact text True sets top-most; any other first line clears it.
					TopMost = true;
				}
				else{
					TopMost = false;
				}

				//　透過設定
				Opacity = double.Parse(opacity)/100.0 ;
			}

		}	

		//　--------------------------------------
		//　　checkBox_tuuti_CheckedChanged関数
		//　--------------------------------------
		//　　任意通知のチェックボックスが変化したときの動作
		private void checkBox_tuuti_CheckedChanged(object sender, System.EventArgs e)
		{
			if( checkBox_tuuti.Checked == true){
				numericUpDown_tuuti.Enabled = true;
			}
			else{
				numericUpDown_tuuti.Enabled = false;
			}
			
		}

		//　--------------------------------------
		//　　notifyIcon1_MouseDown関数
		//　--------------------------------------
		//　　タスクトレイのアイコンの左クリックに反応する処理
		private void notifyIcon1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a left click restores the window; the right button is left to the context menu
			// attached to the icon.
			if( (e.Button & MouseButtons.Left) == MouseButtons.Left ){
				//	表示する
				Visible = true;
				if( WindowState == FormWindowState.Minimized ){
					//	最小化の状態だったら、それを解除して前面に表示する
					WindowState = FormWindowState.Normal;
					Activate();
				}
			}
		}

	}	//　class Form1 の終わり

}
