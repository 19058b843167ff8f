using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuoteAdvantage.Tests
{
	/// <summary>
	/// Answers the modal forms a job opens, in the order they open: each step gets the next form
	/// and runs from that form's own message loop, so a step may open further forms itself.
	/// </summary>
	sealed class Ui
	{
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public readonly List<string> Messages = new List<string>();
		readonly Queue<Action<Form>> steps;
		readonly HashSet<Form> seen = new HashSet<Form>();
		string failure;
		int idle;

		Ui(Action<Form>[] steps)
		{
			this.steps = new Queue<Action<Form>>(steps);
		}

		public static Ui Run(Action job, params Action<Form>[] steps)
		{
			Ui ui = new Ui(steps);
			Timer timer = new Timer();
			timer.Interval = 30;
			timer.Tick += ui.Tick;
			timer.Start();
			try { job(); }
			finally
			{
				timer.Dispose();
				foreach (Form form in ui.seen)
					if (!form.Visible)
					{
						// The editor disposes each dialog once it is closed, so none is left to Mono's finalizer
						// thread; Mono's message box and common-dialog forms are its own.
						if (!form.IsDisposed && form.GetType().Assembly == typeof(QuoteAdvantageEditor.MainWindow).Assembly)
							ui.failure = ui.failure ?? "not disposed: " + form.GetType().Name;
						form.Dispose();
					}
			}
			Assert.True(ui.failure == null, ui.failure);
			Assert.Empty(ui.steps);
			return ui;
		}

		void Tick(object sender, EventArgs e)
		{
			Form top = null, open = null;
			foreach (Form form in new ArrayList(Application.OpenForms))
				if (form.Modal && form.Visible)
				{
					open = form;
					if (!seen.Contains(form))
						top = form;
				}
			if (top == null)
			{
				// A form its step answered that stays open with nothing new for about 30 s is stuck.
				idle = open == null ? 0 : idle + 1;
				if (idle > 1000)
					failure = failure ?? "still open after its step: " + open.GetType().Name + " " + open.Text;
				// After a failure, close what is left so the job returns and the test fails instead of hanging.
				if (failure != null && open != null)
					open.DialogResult = DialogResult.Cancel;
				return;
			}
			idle = 0;
			seen.Add(top);
			FieldInfo text = top.GetType().GetField("msgbox_text", Any);
			if (text != null)
				Messages.Add((string)text.GetValue(top));
			if (steps.Count == 0)
			{
				failure = failure ?? "unexpected " + top.GetType().Name + ": " + (text == null ? top.Text : Messages[Messages.Count - 1]);
				top.DialogResult = DialogResult.Cancel;
				return;
			}
			Action<Form> step = steps.Dequeue();
			top.BeginInvoke((MethodInvoker)delegate
			{
				try { step(top); }
				catch (Exception ex)
				{
					failure = failure ?? ex.ToString();
					top.DialogResult = DialogResult.Cancel;
				}
			});
		}

		public static Action<Form> Answer(DialogResult result)
		{
			return form => form.DialogResult = result;
		}

		public static object Field(object target, string name)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
				if (field != null)
					return field.GetValue(target);
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		public static void SetField(object target, string name, object value)
		{
			target.GetType().GetField(name, Any).SetValue(target, value);
		}

		public static object Call(object target, string name, params object[] args)
		{
			try { return target.GetType().GetMethod(name, Any).Invoke(target, args); }
			catch (TargetInvocationException ex) { throw ex.InnerException; }
		}

		public static void Type(Form form, string control, string text)
		{
			((Control)Field(form, control)).Text = text;
		}

		public static void Click(Form form, string button)
		{
			((Button)Field(form, button)).PerformClick();
		}

		public static void Check(Form form, string button)
		{
			((RadioButton)Field(form, button)).Checked = true;
		}
	}
}
