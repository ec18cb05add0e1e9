/*
 * Drives the timer's main window through its private controls and handlers. It checks the display
 * text, which alarm boxes are enabled, the countdown, pause, reset, the alarm sounds, the tray
 * behaviour and the saved window position. The time is set by writing the slider and then invoking
 * its scroll handler. Counting down is simulated by invoking the tick handler directly, one second
 * per call, instead of waiting for real timer events. Each test starts from the base class's
 * seeded work folder: position 120,80, topmost on, opacity 55.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace 試験タイマー.Tests
{
	public class Form1Tests : FormTest
	{
		/// <summary>
		/// Each accessor looks up the private field on every use, so it follows f1 after a test
		/// replaces it with a new Form1.
		/// </summary>
		Label Display { get { return Get<Label>(f1, "label_Display"); } }
		NotifyIcon Tray { get { return Get<NotifyIcon>(f1, "notifyIcon1"); } }
		TrackBar Slider { get { return Get<TrackBar>(f1, "trackBar_Time"); } }
		Timer Timer1 { get { return Get<Timer>(f1, "timer1"); } }
		CheckBox Box(string name) { return Get<CheckBox>(f1, name); }
		NumericUpDown Minute { get { return Get<NumericUpDown>(f1, "numericUpDown_tuuti"); } }

		void SetTime(int seconds)
		{
			// Assigning Value does not raise the TrackBar's Scroll event, which only user
			// interaction fires, so the handler is invoked by hand to refresh the display.
			Slider.Value = seconds;
			Call(f1, "trackBar_Time_Scroll");
		}

		void Tick(int times = 1)
		{
			for (int i = 0; i < times; i++)
				Call(f1, "timer1_Tick");
		}

		// 1. 起動
		[Fact]
		public void Load_PlacesWindowAndAppliesConfig()
		{
			Start();

			// The location comes from the seeded position.ini, and TopMost and the 55 percent
			// opacity come from config.ini.
			Assert.Equal(new Point(120, 80), f1.DesktopBounds.Location);
			Assert.True(f1.TopMost);
			Assert.Equal(0.55, f1.Opacity, 2);
			Assert.Equal("00:00", Display.Text);
			Assert.Equal("00:00", Tray.Text);
		}

		// 初回など ini が無いときはデザイナの設定のまま起動する
		[Fact]
		public void Load_KeepsDefaultsWithoutIniFiles()
		{
			File.Delete(Path.Combine(dir, "position.ini"));
			File.Delete(Path.Combine(dir, "config.ini"));

			// The load handler is called directly without Show, so only its reading of the missing
			// files is exercised.
			f1 = new Form1();
			Call(f1, "Form1_Load");

			Assert.False(f1.TopMost);
			Assert.Equal(0.7, f1.Opacity, 2);
			Assert.Equal("00:00", Display.Text);
		}

		// 2. 時間の設定
		[Fact]
		public void Scroll_ShowsMinutesAndSeconds()
		{
			Start();

			// 754 seconds is 12 minutes 34 seconds, so the label and the tray tooltip both read
			// 12:34, and 3600 shows as 60:00 because minutes are not rolled into hours.
			SetTime(754);
			Assert.Equal("12:34", Display.Text);
			Assert.Equal("12:34", Tray.Text);

			SetTime(3600);
			Assert.Equal("60:00", Display.Text);
		}

		/// <summary>
		/// Each box turns on once the set time reaches its minute: the optional notice at 60
		/// seconds, the five-minute warning at 300 and the ten-minute warning at 600, while the
		/// rows just below each threshold keep it off.
		/// </summary>
		[Theory]
		[InlineData(59, false, false, false)]
		[InlineData(60, true, false, false)]
		[InlineData(299, true, false, false)]
		[InlineData(300, true, true, false)]
		[InlineData(599, true, true, false)]
		[InlineData(600, true, true, true)]
		public void Scroll_EnablesBoxesFromTheirMinute(int seconds, bool tuuti, bool five, bool ten)
		{
			Start();

			SetTime(seconds);

			Assert.Equal(tuuti, Box("checkBox_tuuti").Enabled);
			Assert.Equal(five, Box("checkBox_5_ago").Enabled);
			Assert.Equal(ten, Box("checkBox_10_ago").Enabled);
		}

		// 3. カウントダウン
		[Fact]
		public void Start_CountsDownOneSecondEachTick()
		{
			Start();
			SetTime(754);

			// PerformClick goes through the button's Click event; two ticks then take 754 down to
			// 752, shown as 12:32.
			Get<Button>(f1, "button_Start").PerformClick();
			Assert.True(Timer1.Enabled);
			Tick(2);

			Assert.Equal("12:32", Display.Text);
			Assert.Equal("12:32", Tray.Text);
			Assert.Equal(752, Slider.Value);
		}

		[Fact]
		public void Start_DoesNothingAtZero()
		{
			Start();

			// With the slider still at its loaded value of 0, the start click must leave the timer
			// off.
			Get<Button>(f1, "button_Start").PerformClick();

			Assert.False(Timer1.Enabled);
		}

		// 4. 一時停止
		[Fact]
		public void Stop_PausesWhereItIs()
		{
			Start();
			SetTime(100);
			Get<Button>(f1, "button_Start").PerformClick();
			// One tick takes 100 to 99, shown as 01:39, and stopping keeps that value, so a
			// restart and one more tick land on 98.
			Tick();

			Get<Button>(f1, "button_Stop").PerformClick();
			Assert.False(Timer1.Enabled);
			Assert.Equal("01:39", Display.Text);

			Get<Button>(f1, "button_Start").PerformClick();
			Tick();
			Assert.True(Timer1.Enabled);
			Assert.Equal(98, Slider.Value);
		}

		// 5. リセット
		[Fact]
		public void Reset_ClearsEverything()
		{
			Start();
			SetTime(754);
			Box("checkBox_5_ago").Checked = true;
			Box("checkBox_10_ago").Checked = true;
			Box("checkBox_tuuti").Checked = true;
			Minute.Value = 7;
			Get<Button>(f1, "button_Start").PerformClick();

			Get<Button>(f1, "botton_Reset").PerformClick();

			// Reset must clear the time, uncheck and disable all three boxes, return the minute
			// picker to 1 and disable it, and stop the timer the start click turned on.
			Assert.Equal("00:00", Display.Text);
			Assert.Equal("00:00", Tray.Text);
			Assert.Equal(0, Slider.Value);
			foreach (string name in new[] { "checkBox_5_ago", "checkBox_10_ago", "checkBox_tuuti" }) {
				Assert.False(Box(name).Checked);
				Assert.False(Box(name).Enabled);
			}
			Assert.Equal(1, Minute.Value);
			Assert.False(Minute.Enabled);
			Assert.False(Timer1.Enabled);
		}

		// 6. 通知音
		[Fact]
		public void Tick_PlaysEachTickedAlarmOnItsSecond()
		{
			Start();
			// Starting at 601 seconds, the first tick reaches 600 and plays 10.wav, and 300 more
			// reach 300 for 5.wav. Another 120 reach 180, the 3 minutes chosen, for alarm.wav, and
			// the last 180 reach 0 for end.wav and stop the timer.
			SetTime(601);
			Box("checkBox_10_ago").Checked = true;
			Box("checkBox_5_ago").Checked = true;
			Box("checkBox_tuuti").Checked = true;
			Minute.Value = 3;
			Get<Button>(f1, "button_Start").PerformClick();

			Tick(1);
			// Sounds returns the lines of winmm.log in the work folder, so each assertion checks
			// the whole playback sequence so far.
			Assert.Equal(new[] { "10.wav" }, Sounds());
			Tick(300);
			Assert.Equal(new[] { "10.wav", "5.wav" }, Sounds());
			Tick(120);
			Assert.Equal(new[] { "10.wav", "5.wav", "alarm.wav" }, Sounds());
			Tick(180);
			Assert.Equal(new[] { "10.wav", "5.wav", "alarm.wav", "end.wav" }, Sounds());
			Assert.False(Timer1.Enabled);

			// 0 になった後のティックは何もしない
			Tick();
			Assert.Equal(4, Sounds().Length);
			Assert.Equal(0, Slider.Value);
		}

		[Fact]
		public void Tick_PlaysOnlyTheEndWithNoBoxTicked()
		{
			Start();
			// With no box checked, the 601 ticks pass the 10, 5 and 3 minute marks silently and
			// only end.wav is logged, even though a minute is chosen.
			SetTime(601);
			Minute.Value = 3;
			Get<Button>(f1, "button_Start").PerformClick();

			Tick(601);

			Assert.Equal(new[] { "end.wav" }, Sounds());
		}

		// 7. 任意通知の分
		[Fact]
		public void TuutiBox_EnablesTheMinutePicker()
		{
			Start();
			SetTime(120);

			// Setting Checked raises CheckedChanged by itself, so unlike the slider no handler
			// needs invoking.
			Box("checkBox_tuuti").Checked = true;
			Assert.True(Minute.Enabled);

			Box("checkBox_tuuti").Checked = false;
			Assert.False(Minute.Enabled);
		}

		// 8. 隠す・表示
		[Fact]
		public void Minimized_HidesAndTrayLeftClickOrMenuShows()
		{
			// ウィンドウマネージャの無い Xvfb では最小化の状態は表示の前にしか決められない
			f1 = new Form1();
			// Setting Minimized before Show is expected to leave the window hidden rather than
			// shown minimized.
			f1.WindowState = FormWindowState.Minimized;
			f1.Show();
			Assert.False(f1.Visible);

			// A right click on the tray icon leaves the window hidden; only a left click restores
			// it, and the tray menu's first item restores it too.
			Call(f1, "notifyIcon1_MouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
			Assert.False(f1.Visible);

			Call(f1, "notifyIcon1_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			Assert.True(f1.Visible);

			f1.Visible = false;
			Get<MenuItem>(f1, "menuItem1").PerformClick();
			Assert.True(f1.Visible);
		}

		// 10. 終了
		[Fact]
		public void Close_SavesPositionForTheNextStart()
		{
			Start();
			// Only the location reaches position.ini, written as x then y on separate lines, and a
			// fresh Start reads it back.
			f1.DesktopBounds = new Rectangle(150, 60, 302, 200);

			f1.Close();
			Assert.Equal("150" + Environment.NewLine + "60", Ini("position.ini"));

			Start();
			Assert.Equal(new Point(150, 60), f1.DesktopBounds.Location);
		}
	}
}
