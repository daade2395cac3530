/*
 * Entry point that shows a usage box when there are no arguments and otherwise hands every
 * argument to Mess.With, where the first argument names the conversation's initial contact.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace Messenger.TalkTo
{
	static class Program
	{
		[STAThread]
		static void Main(params string[] args)
		{
			if (args.Length == 0)
			{
				ShowUsage();
				return;
			}

			Mess.With(args);
		}

		private static void ShowUsage()
		{
			StringBuilder message = new StringBuilder();
			message.AppendLine("Usage:");
			message.AppendLine("TalkTo <email or name>, [more names...]");
			MessageBox.Show(message.ToString(), "TalkTo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}
}
