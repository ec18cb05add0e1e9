/*
 * Gives each test its own temporary work folder with seeded position and config files, and makes
 * that folder the current directory. It also provides reflection helpers that read private fields
 * and invoke private handlers on a form. Start builds and shows Form1, and Dispose tears down the
 * form and the folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// WinForms の部品と作業フォルダを共有するので、テストは一つずつ動かす
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 試験タイマー.Tests
{
	/// <summary>
	/// 作業フォルダに position.ini と config.ini を置き、Main と同じく Form1 を作って表示する。
	/// 非公開のコントロールとハンドラはリフレクションで触る。
	/// </summary>
	public abstract class FormTest : IDisposable
	{
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		protected readonly string dir;
		protected Form1 f1;

		protected FormTest()
		{
			// The GUID in N format keeps the folders of separate test instances apart.
			dir = Path.Combine(Path.GetTempPath(), "timer-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllLines(Path.Combine(dir, "position.ini"), new[] { "120", "80" });
			File.WriteAllLines(Path.Combine(dir, "config.ini"), new[] { "True", "55" });
			// Form1 is expected to read and write its ini files relative to the current directory,
			// which is why tests must not run in parallel.
			Environment.CurrentDirectory = dir;
		}

		protected void Start()
		{
			f1 = new Form1();
			f1.Show();
		}

		protected static T Get<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, Private).GetValue(form);
		}

		protected static void Call(object form, string name, EventArgs e = null)
		{
			try {
				// When no arguments are given, handlers are called with a null sender and
				// EventArgs.Empty.
				form.GetType().GetMethod(name, Private).Invoke(form, new object[] { null, e ?? EventArgs.Empty });
			}
			catch (TargetInvocationException ex) {
				// Unwrapping the reflection wrapper lets a failing assertion or exception from the
				// handler surface as itself.
				throw ex.InnerException;
			}
		}

		protected string Ini(string name)
		{
			// Trim drops any trailing newline, so expected values place Environment.NewLine only
			// between lines.
			return File.ReadAllText(Path.Combine(dir, name)).Trim();
		}

		protected string[] Sounds()
		{
			string log = Path.Combine(dir, "winmm.log");
			return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
		}

		public virtual void Dispose()
		{
			if (f1 != null)
				f1.Dispose();
			// The current directory moves off dir before the recursive delete, so the folder being
			// removed is not the process's working directory.
			Environment.CurrentDirectory = Path.GetTempPath();
			Directory.Delete(dir, true);
		}
	}
}
