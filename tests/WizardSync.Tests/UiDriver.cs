using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SyncHelper;
using SyncHelper.Objects;

namespace WizardSync.Tests
{
	/// <summary>
	/// Drives the program's forms as a user does: finds controls, clicks them, answers the dialogs
	/// that show, and reads back the saved project.
	/// </summary>
	static class UiDriver
	{
		public static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
		}

		public static void Click(Control c)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
		}

		// Raises a control's own event handler as the user's action does (OnClick, OnLeave, ...).
		public static void Raise(Control c, string on, EventArgs e = null)
		{
			c.GetType().GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e ?? EventArgs.Empty });
		}

		public static IEnumerable<Control> All(Control c)
		{
			foreach (Control x in c.Controls)
			{
				yield return x;
				foreach (Control y in All(x))
					yield return y;
			}
		}

		// Acts once on the first visible window that matches, while the test waits or a modal
		// dialog runs; StopAnswers drops the ones never used.
		static readonly List<Timer> answers = new List<Timer>();

		public static void Answer(Func<Form, bool> match, Action<Form> act)
		{
			Timer t = new Timer { Interval = 50 };
			answers.Add(t);
			t.Tick += delegate
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
				if (f == null)
					return;
				t.Stop();
				act(f);
			};
			t.Start();
		}

		public static void StopAnswers()
		{
			answers.ForEach(t => t.Stop());
			answers.Clear();
		}

		public static void Press(Form f, DialogResult result)
		{
			All(f).OfType<Button>().First(b => b.DialogResult == result || b.Text.Replace("&", "") == result.ToString()).PerformClick();
		}

		public static void AnswerMessage(string caption, DialogResult result)
		{
			Answer(f => f.GetType().Name == "MessageBoxForm" && f.Text == caption, f => Press(f, result));
		}

		public static SyncProject Saved()
		{
			var ser = new ProjectSerializer(SyncHelper.Utilities.Globals.ProjectLocation, new SyncProject());
			ser.Deserialize();
			return ser.Project;
		}
	}
}
