using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share static state (the splash's timer stages) and one display, so the tests run one
// at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SudokuAssistant.Tests
{
	/// <summary>
	/// Reaches the private controls and handlers of the program's forms, as a user's clicks and
	/// keys would, and answers the modal dialogs they open.
	/// </summary>
	static class FormDriver
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, Any).GetValue(owner);
		}

		public static object Call(object owner, string name, params object[] args)
		{
			Type type = owner as Type ?? owner.GetType();
			MethodInfo method = null;
			for (; method == null; type = type.BaseType)
			{
				method = type.GetMethod(name, Any, null, Array.ConvertAll(args, a => a.GetType()), null);
			}
			try
			{
				return method.Invoke(owner is Type ? null : owner, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>
		/// Runs act on the next form of type T that opens, from within its modal loop.
		/// </summary>
		public static void WhenShown<T>(Action<T> act) where T : Form
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is T && form.Visible)
					{
						timer.Stop();
						timer.Dispose();
						act((T)form);
						// A dialog that act left open is closed, so a failing test ends.
						if (form.DialogResult == DialogResult.None) form.Close();
						return;
					}
				}
			};
			timer.Start();
		}
	}
}
