/*
 * Runs TalkTo's entry point and Mess's status lookups against a tab-separated contact list, whose
 * path goes in MESSENGER_CONTACTS and which MessengerClass reads each time it is constructed. Each
 * test clears Mess's static messenger field and captures Console output, and Dispose restores the
 * console and kills msnmsgr processes started since the test object was built. StartMessenger
 * launches the process and polls for it, TalkTo answers message boxes from a timer while the entry
 * point blocks, and Conversation turns the captured output into lines for assertions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Messenger.Buddies;
using MessengerAPI;
using Xunit;

namespace Messenger.TalkTo.Tests
{
	// The tests share the msnmsgr processes and Mess's static state, so they stay in one class and run one at a time.
	public class TalkToTests : IDisposable
	{
		private readonly TextWriter console = Console.Out;
		private readonly StringWriter output = new StringWriter();
		/// <summary>
		/// Taken at construction, so Dispose kills only processes started during this test and
		/// leaves earlier ones running.
		/// </summary>
		private readonly int[] runningBefore = MessengerIds();

		static TalkToTests()
		{
			string contacts = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "contacts.txt");
			// Two contacts share one friendly name with different sign-in names and statuses, and
			// one has status UNKNOWN, which the status tests rely on.
			File.WriteAllText(contacts, "alice@example.com\tAlice\tONLINE\nbob@example.com\tBob Smith\tAWAY\nbob.smith@home.example\tBob Smith\tOFFLINE\ncarol@example.com\tCarol\tOFFLINE\ndan@example.com\tDan\tUNKNOWN\n");
			Environment.SetEnvironmentVariable("MESSENGER_CONTACTS", contacts);
		}

		public TalkToTests()
		{
			// Nulling the private static field makes every test begin unconnected; if the field
			// name stops matching, GetField returns null and this line throws.
			typeof(Mess).GetField("messenger", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Console.SetOut(output);
		}

		public void Dispose()
		{
			Console.SetOut(console);
			foreach (int id in MessengerIds().Except(runningBefore))
			{
				Process.GetProcessById(id).Kill();
			}
		}

		private static int[] MessengerIds()
		{
			return Process.GetProcessesByName("msnmsgr").Select(p => p.Id).ToArray();
		}

		// Creating the MessengerClass starts Messenger, as Mess's own StartMessenger does.
		private static void StartMessenger()
		{
			new MessengerClass();
			WaitForMessenger();
		}

		private static void WaitForMessenger()
		{
			// Polls at most 50 times at 100 ms, about 5 seconds, and returns quietly if nothing
			// appears, leaving later assertions to fail.
			for (int i = 0; i < 50 && MessengerIds().Length == 0; ++i)
			{
				Thread.Sleep(100);
			}
		}

		// Runs TalkTo's entry point, answering the first message box it shows; returns the captions of the boxes.
		private List<string> TalkTo(DialogResult answer, params string[] args)
		{
			var captions = new List<string>();
			// A Windows Forms timer ticks through the message loop, which a modal message box
			// keeps pumping, so ticks arrive while Invoke is blocked.
			using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
			{
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
					{
						// The timer stops on the first tick that sees a form, so only boxes open
						// at that moment are recorded and answered.
						timer.Stop();
						captions.Add(form.Text);
						form.DialogResult = answer;
					}
				};
				timer.Start();
				// Wrapping args in an object array passes it as Main's single string[] parameter
				// instead of spreading it.
				typeof(Mess).Assembly.EntryPoint.Invoke(null, new object[] { args });
			}
			return captions;
		}

		private string[] Conversation()
		{
			// RemoveEmptyEntries drops the empty piece after the last newline, so no output yields
			// an empty array.
			return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
		}

		[Fact]
		public void NoArgumentsShowsUsage()
		{
			Assert.Equal(new[] { "TalkTo" }, TalkTo(DialogResult.OK));
		}

		[Fact]
		public void TalksToFirstContactAndAddsTheOthersFound()
		{
			StartMessenger();
			// The friendly name matches ignoring case and takes the first of the duplicates, the
			// unknown name is skipped, and no box appears.
			Assert.Empty(TalkTo(DialogResult.OK, "alice@example.com", "bob smith", "nobody", "carol@example.com"));
			Assert.Empty(TalkTo(DialogResult.OK, "BOB SMITH"));
			Assert.Equal(new[]
			{
				"Conversation with Alice <alice@example.com>",
				"Added Bob Smith <bob@example.com>",
				"Added Carol <carol@example.com>",
				"Conversation with Bob Smith <bob@example.com>"
			}, Conversation());
		}

		[Fact]
		public void UnknownFirstNameShowsCantFind()
		{
			StartMessenger();
			Assert.Equal(new[] { "TalkTo" }, TalkTo(DialogResult.OK, "nobody", "alice@example.com"));
			Assert.Empty(Conversation());
		}

		[Fact]
		public void MessengerNotRunningAsksToStartIt()
		{
			Assert.Empty(MessengerIds());
			Assert.Equal(new[] { "Messenger" }, TalkTo(DialogResult.No, "alice@example.com"));
			// Gives a process wrongly started after answering No time to show up before checking.
			Thread.Sleep(500);
			Assert.Empty(MessengerIds());

			Assert.Equal(new[] { "Messenger" }, TalkTo(DialogResult.Yes, "alice@example.com"));
			WaitForMessenger();
			Assert.Single(MessengerIds());
			// Answering Yes only starts the process; a further run is needed to open the
			// conversation.
			Assert.Empty(Conversation());

			TalkTo(DialogResult.OK, "alice@example.com");
			Assert.Equal(new[] { "Conversation with Alice <alice@example.com>" }, Conversation());
		}

		[Fact]
		public void StatusesComeFromTheContactList()
		{
			StartMessenger();
			Assert.Equal(MISTATUS.MISTATUS_ONLINE, Mess.GetContactStatus("alice@example.com"));
			Assert.Equal(MISTATUS.MISTATUS_UNKNOWN, Mess.GetContactStatus("nobody"));
			// A name asked twice yields one entry, keyed by the name as given.
			Assert.Equal(new Dictionary<string, MISTATUS> { { "Bob Smith", MISTATUS.MISTATUS_AWAY }, { "carol@example.com", MISTATUS.MISTATUS_OFFLINE } },
				Mess.GetContactStatuses(new[] { "Bob Smith", "carol@example.com", "Bob Smith" }));
			Assert.Equal(new[] { "Alice", "Bob Smith", "Carol", "Dan" }, Mess.GetAllContactStatuses().Keys);
			// With true, friendly names map to sign-in names and only the ONLINE and AWAY contacts
			// remain here.
			Assert.Equal(new Dictionary<string, string> { { "Alice", "alice@example.com" }, { "Bob Smith", "bob@example.com" } }, Mess.GetAllContactStatuses(true));
		}

		[Fact]
		public void StatusesAreUnknownOrEmptyWhenMessengerIsNotRunning()
		{
			Assert.Equal(MISTATUS.MISTATUS_UNKNOWN, Mess.GetContactStatus("alice@example.com"));
			Assert.Empty(Mess.GetContactStatuses(new[] { "alice@example.com" }));
			Assert.Empty(Mess.GetAllContactStatuses(false));
		}

		[Fact]
		public void ModifierKeysCombineIntoHotkeyModifiers()
		{
			Assert.Equal(new uint[] { 0, 1, 2, 4, 8 }, new[] { ModifierKey.None, ModifierKey.Alt, ModifierKey.Control, ModifierKey.Shift, ModifierKey.Win }.Select(key => (uint)key));
			// The values are bit flags, so 8 + 4 + 1 gives 13.
			Assert.Equal(13u, (uint)(ModifierKey.Win | ModifierKey.Shift | ModifierKey.Alt));
		}
	}
}
