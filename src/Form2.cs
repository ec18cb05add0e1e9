/*
 * A modal settings dialog for the main form's always-on-top flag and opacity. The caller sets f1
 * before ShowDialog, and the checkbox and slider apply changes at once to both f1 and this dialog.
 * OK writes both values to config.ini for the main form's next Load, while Cancel closes without
 * writing and leaves changes already applied in place. On load it takes its position from
 * position.ini and its starting values from config.ini.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;        // for File IO

//　-------------------------------------
//　　クラスの定義
//　-------------------------------------
namespace 試験タイマー
{
	public class Form2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox checkBox_TopForm;
		private System.Windows.Forms.TrackBar trackBar_Opacity;
		private System.Windows.Forms.Label label_toukaritu;
		private System.Windows.Forms.GroupBox groupBox_toukaritu;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		/// <summary>
		/// Main form to update; it must be assigned before the dialog is shown, because the
		/// handlers and Load use it.
		/// </summary>
		public Form1 f1;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form2()
		{
			InitializeComponent();

		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null)){components.Dispose();}
			
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(試験タイマー.Form2));
			this.checkBox_TopForm = new System.Windows.Forms.CheckBox();
			this.trackBar_Opacity = new System.Windows.Forms.TrackBar();
			this.label_toukaritu = new System.Windows.Forms.Label();
			this.groupBox_toukaritu = new System.Windows.Forms.GroupBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Opacity)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBox_TopForm
			// 
			this.checkBox_TopForm.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_TopForm.Location = new System.Drawing.Point(8, 16);
			this.checkBox_TopForm.Name = "checkBox_TopForm";
			this.checkBox_TopForm.Size = new System.Drawing.Size(120, 24);
			this.checkBox_TopForm.TabIndex = 0;
			this.checkBox_TopForm.Text = "常にTOPに表示する";
			this.checkBox_TopForm.CheckedChanged += new System.EventHandler(this.checkBox_TopForm_CheckedChanged);
			// 
			// trackBar_Opacity
			// 
			this.trackBar_Opacity.Location = new System.Drawing.Point(16, 64);
			this.trackBar_Opacity.Maximum = 100;
			this.trackBar_Opacity.Minimum = 30;
			this.trackBar_Opacity.Name = "trackBar_Opacity";
			this.trackBar_Opacity.Size = new System.Drawing.Size(224, 45);
			this.trackBar_Opacity.TabIndex = 2;
			this.trackBar_Opacity.Value = 70;
			this.trackBar_Opacity.Scroll += new System.EventHandler(this.trackBar_Opacity_Scroll);
			// 
			// label_toukaritu
			// 
			this.label_toukaritu.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label_toukaritu.Location = new System.Drawing.Point(240, 72);
			this.label_toukaritu.Name = "label_toukaritu";
			this.label_toukaritu.Size = new System.Drawing.Size(40, 16);
			this.label_toukaritu.TabIndex = 3;
			this.label_toukaritu.Text = "70%";
			this.label_toukaritu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox_toukaritu
			// 
			this.groupBox_toukaritu.Location = new System.Drawing.Point(8, 48);
			this.groupBox_toukaritu.Name = "groupBox_toukaritu";
			this.groupBox_toukaritu.Size = new System.Drawing.Size(280, 64);
			this.groupBox_toukaritu.TabIndex = 1;
			this.groupBox_toukaritu.TabStop = false;
			this.groupBox_toukaritu.Text = "画面非透過率";
			// 
			// button_OK
			// 
			this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_OK.Location = new System.Drawing.Point(136, 144);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(64, 24);
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Cancel.Location = new System.Drawing.Point(216, 144);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(64, 24);
			this.button_Cancel.TabIndex = 5;
			this.button_Cancel.Text = "Cancel";
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// Form2
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(296, 176);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.label_toukaritu);
			this.Controls.Add(this.trackBar_Opacity);
			this.Controls.Add(this.checkBox_TopForm);
			this.Controls.Add(this.groupBox_toukaritu);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form2";
			this.Opacity = 0.7;
			this.ShowInTaskbar = false;
			this.Text = "プロパティ";
			this.Load += new System.EventHandler(this.Form2_Load);
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Opacity)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//　--------------------------------------
		//　　Form2_Load関数
		//　--------------------------------------
		private void Form2_Load(object sender, System.EventArgs e)
		{
			//　位置情報の読み込み
			// Without position.ini or config.ini, as before the main form's first close or the first
			// OK, the dialog keeps the system's place and the designer's settings.
			if( File.Exists("position.ini") ){
				StreamReader infile = new StreamReader("position.ini" , System.Text.Encoding.Default );
				string startX = infile.ReadLine();
				string startY = infile.ReadLine();
				infile.Close();


				// Uses the main form's saved position, so the dialog opens at the point where the
				// main window was last closed.
				Rectangle rs = new Rectangle(int.Parse(startX),int.Parse(startY),302,200 );
				this.DesktopBounds = rs;
			}

			//　コンフィグ設定の読み込み
			if( File.Exists("config.ini") ){
				StreamReader reader = new StreamReader("config.ini" , System.Text.Encoding.Default );
				string checkbox_top = reader.ReadLine();
				string opacity = reader.ReadLine();
				reader.Close();

				//　最前面設定
				if( checkbox_top == "True" ){
					// Changing Checked here raises CheckedChanged, which writes f1.TopMost, so f1
					// must already be set.
					checkBox_TopForm.Checked = true;
				}
				else{
					checkBox_TopForm.Checked = false;
				}

				//　透過設定
				trackBar_Opacity.Value = int.Parse(opacity);
				// The raw file text is displayed, and the trackbar accepts only 30 to 100; for
				// example 85 gives 85% and an opacity of 0.85.
				label_toukaritu.Text = opacity + "%";
				this.Opacity = double.Parse(opacity)/100.0 ;
			}

		}

		//　--------------------------------------
		//　　checkBox_TopForm_CheckedChanged関数
		//　--------------------------------------
		private void checkBox_TopForm_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox_TopForm.Checked) {
				f1.TopMost = true;				//　メインフォームを最前面に
				this.TopMost = true;			//　プロパティフォームを最前面に
			}
			else{
				f1.TopMost = false;				//　メインフォームを最前面から戻す
				this.TopMost = false;			//　プロパティフォームを最前面から戻す
			}
		}
		
		//　--------------------------------------
		//　　trackBar_Opacity_Scroll関数
		//　--------------------------------------
		private void trackBar_Opacity_Scroll(object sender, System.EventArgs e)
		{
			//　変更した透過率
			double opacity = trackBar_Opacity.Value ;

			//　表示の書き換え
			label_toukaritu.Text = opacity.ToString() +"%";

			//　プロパティフォームの透過率を変更
			this.Opacity = opacity / 100.0 ;

			//　メインフォームの透過率を変更
			f1.Opacity = opacity / 100.0 ;
		}

		//　--------------------------------------
		//　　button_Cancel_Click関数
		//　--------------------------------------
		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is written, so slider or checkbox changes stay on the main form only until
			// config.ini is read again.
			Close();
		}

		//　--------------------------------------
		//　　button_OK_Click関数
		//　--------------------------------------
		private void button_OK_Click(object sender, System.EventArgs e)
		{
		
			//　設定の書き出し
			StreamWriter outfile = new StreamWriter("config.ini", false,System.Text.Encoding.Default );
			// A bool writes True or False, which matches the exact text both forms compare against
			// on load.
			outfile.WriteLine(checkBox_TopForm.Checked);
			outfile.WriteLine(trackBar_Opacity.Value.ToString());

			//　保存して閉じる
			outfile.Close();

			Close();
		}
	
	}
}
