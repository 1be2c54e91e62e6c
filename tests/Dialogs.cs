using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LasExport.Tests
{
	/// <summary>
	/// Answers the modal forms an action shows, in order: a WinForms timer finds the topmost visible
	/// modal form that has not been answered yet and hands it the next answer, run from the message
	/// loop so that an answer may open further dialogs. The texts of the message boxes are kept.
	/// </summary>
	internal static class Dialogs
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public static List<string> Messages = new List<string>();

		public static void Run(Action action, params Action<Form>[] answers)
		{
			Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
			HashSet<Form> answered = new HashSet<Form>();
			Exception failure = null;
			Messages.Clear();
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !answered.Contains(f));
				if (modal == null)
					return;
				answered.Add(modal);
				FieldInfo text = modal.GetType().GetField("msgbox_text", Any);
				if (text != null)
					Messages.Add((string)text.GetValue(modal));
				Action<Form> answer = queue.Count > 0 ? queue.Dequeue() : f => { throw new Exception("Unexpected dialog: " + f.GetType().Name + " " + string.Join(" ", Messages)); };
				modal.BeginInvoke((Action)(() =>
				{
					try { answer(modal); }
					catch (Exception ex) { failure = failure ?? ex; modal.DialogResult = DialogResult.Cancel; }
				}));
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			if (failure != null)
				throw new Exception("Answering a dialog failed", failure);
			Assert.Empty(queue);
		}

		public static Action<Form> Result(DialogResult result)
		{
			return f => f.DialogResult = result;
		}

		public static readonly Action<Form> Ok = Result(DialogResult.OK), Yes = Result(DialogResult.Yes), No = Result(DialogResult.No);

		/// <summary>Accepts a file dialog, with the given path typed in its file-name box first.</summary>
		public static Action<Form> File(string path = null)
		{
			return f =>
			{
				object owner = f.GetType().GetField("owner", Any).GetValue(f);
				if (path != null)
					((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(owner)).Text = path;
				f.AcceptButton.PerformClick();
			};
		}

		/// <summary>Picks the separator in the export's picker and accepts it.</summary>
		public static Action<Form> Pick(string separator)
		{
			return f =>
			{
				PresetPicker.PresetPickerForm picker = (PresetPicker.PresetPickerForm)f;
				ComboBox presets = picker.Controls.OfType<ComboBox>().Single();
				for (presets.SelectedIndex = 0; picker.SelectedValue != separator; presets.SelectedIndex++) { }
				picker.AcceptButton.PerformClick();
			};
		}

		public static readonly Action<Form> Cancel = f => f.CancelButton.PerformClick();

		public static object Field(object target, string name)
		{
			return target.GetType().GetField(name, Any).GetValue(target);
		}

		public static object Call(object target, string name, params object[] args)
		{
			return target.GetType().GetMethod(name, Any).Invoke(target, args);
		}

		/// <summary>Calls an event handler the way its control would.</summary>
		public static void Click(object target, string handler)
		{
			Call(target, handler, null, EventArgs.Empty);
		}
	}
}
