/*
 * Opens the settings window against a shown main window. It checks that the window loads the
 * seeded config, applies topmost and opacity changes live to both windows, writes config.ini only
 * on OK, and falls back to defaults when the ini files are missing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace 試験タイマー.Tests
{
	// 9. プロパティ
	public class Form2Tests : FormTest
	{
		Form2 f2;

		// menuItem2_Click と同じく f1 を渡して開く (ShowDialog は止まるので Show で)
		void Open()
		{
			f2 = new Form2();
			// Form2 reaches the main window through this public field, so the field must be set
			// before Show raises the load handler.
			f2.f1 = f1;
			f2.Show();
		}

		[Fact]
		public void Dialog_ShowsConfigAndAppliesToBothWindows()
		{
			Start();
			Open();
			CheckBox top = Get<CheckBox>(f2, "checkBox_TopForm");
			TrackBar slider = Get<TrackBar>(f2, "trackBar_Opacity");

			Assert.True(top.Checked);
			Assert.Equal(55, slider.Value);
			Assert.Equal("55%", Get<Label>(f2, "label_toukaritu").Text);
			Assert.Equal(0.55, f2.Opacity, 2);

			top.Checked = false;
			Assert.False(f1.TopMost);
			Assert.False(f2.TopMost);

			// Setting Value does not raise Scroll, so the handler is invoked to update the label
			// and set both opacities to 0.9.
			slider.Value = 90;
			Call(f2, "trackBar_Opacity_Scroll");
			Assert.Equal("90%", Get<Label>(f2, "label_toukaritu").Text);
			Assert.Equal(0.9, f1.Opacity, 2);
			Assert.Equal(0.9, f2.Opacity, 2);
		}

		[Fact]
		public void Ok_WritesConfigAndCancelDoesNot()
		{
			Start();
			Open();
			Get<CheckBox>(f2, "checkBox_TopForm").Checked = false;
			Get<TrackBar>(f2, "trackBar_Opacity").Value = 80;

			Get<Button>(f2, "button_Cancel").PerformClick();
			// Cancel leaves the seeded True and 55 in place, while OK saves the checkbox and
			// slider as they stand, even though no scroll handler has run.
			Assert.Equal("True" + Environment.NewLine + "55", Ini("config.ini"));

			Open();
			Get<CheckBox>(f2, "checkBox_TopForm").Checked = false;
			Get<TrackBar>(f2, "trackBar_Opacity").Value = 80;
			Get<Button>(f2, "button_OK").PerformClick();
			Assert.Equal("False" + Environment.NewLine + "80", Ini("config.ini"));
		}

		[Fact]
		public void Dialog_OpensWithDefaultsWithoutIniFiles()
		{
			File.Delete(Path.Combine(dir, "position.ini"));
			File.Delete(Path.Combine(dir, "config.ini"));
			Start();
			f2 = new Form2();
			f2.f1 = f1;

			Call(f2, "Form2_Load");

			// Without config.ini the dialog shows unchecked and 70, matching the main window's 0.7
			// default.
			Assert.False(Get<CheckBox>(f2, "checkBox_TopForm").Checked);
			Assert.Equal(70, Get<TrackBar>(f2, "trackBar_Opacity").Value);
		}

		public override void Dispose()
		{
			// f2 is disposed before the base class disposes f1 and deletes the work folder.
			if (f2 != null)
				f2.Dispose();
			base.Dispose();
		}
	}
}
