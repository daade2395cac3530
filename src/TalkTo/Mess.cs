/*
 * Uses the messenger's automation API to open a conversation with one or more contacts and to
 * report contact statuses or sign-in names. All methods share one lazily created static automation
 * object, which stays null while no messenger process is found, and every public entry point
 * checks it before doing anything. With resolves the first name, opens a conversation window with
 * that contact, then adds each further name that resolves. Lookup asks the service for the name as
 * a sign-in id and otherwise matches friendly names in the contact list, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MessengerAPI;
using System.Diagnostics;

namespace Messenger.TalkTo
{
	public class Mess
	{
		/// <summary>
		/// Cached automation object; null means the process check failed on the last access.
		/// </summary>
		private static MessengerClass messenger;
		/// <summary>
		/// Retries creation on every access while the cache is null, so a messenger started later
		/// is picked up on the next call.
		/// </summary>
		private static MessengerClass Messenger
		{
			get
			{
				if (messenger == null)
				{
					messenger = GetMessengerClass();
				}
				return messenger;
			}
		}

		/// <summary>
		/// Skips the running-process check (force = true) and stores the new object in the cache.
		/// </summary>
		private static void StartMessenger()
		{
			messenger = GetMessengerClass(true);
		}

		/// <summary>
		/// Expects at least one name, because names[0] is read unconditionally. When the messenger
		/// is not running, it returns without opening a conversation, even after the user answers
		/// Yes.
		/// </summary>
		public static void With(params string[] names)
		{
			if (Messenger == null)
			{
				var result = MessageBox.Show("Messenger is not running. Do you want to start it?", "Messenger", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
				if (result == DialogResult.Yes)
				{
					StartMessenger();
				}
				return;
			}

			// Only the first name is required: if it fails to resolve, the whole call stops with
			// an error box.
			string name = names[0];
			IMessengerContact contact = FindContact(name);
			if (contact == null)
			{
				ShowCantFindContact(name);
				return;
			}

			IMessengerConversationWnd conversation = InstantMessage(contact);
			// Later names join the same window, and those that do not resolve are skipped without
			// any message.
			for (int i = 1; i < names.Length; ++i)
			{
				var c = FindContact(names[i]);
				if (c != null)
				{
					conversation.AddContact(c);
				}
			}
		}

		/// <summary>
		/// Contact stub in which every getter returns a constant, set_Property ignores its input,
		/// and Blocked is a plain auto-property.
		/// </summary>
		private class FakeMessengerContact : IMessengerContact
		{
			public string get_PhoneNumber(MPHONE_TYPE PhoneType)
			{
				return "PHONE";
			}
			public bool Blocked { get; set; }
			public bool CanPage
			{
				get { return true; }
			}
			public string FriendlyName
			{
				get { return "FAKE"; }
			}
			public bool IsSelf
			{
				get { return false; }
			}
			public object get_Property(MCONTACTPROPERTY ePropType)
			{
				return 1;
			}
			public string ServiceId
			{
				get { return "SERVICEID"; }
			}
			public string ServiceName
			{
				get { return "SERVICENAME"; }
			}
			public string SigninName
			{
				get { return "SIGNINNAME"; }
			}
			public MISTATUS Status
			{
				get { return MISTATUS.MISTATUS_ONLINE; }
			}
			public void set_Property(MCONTACTPROPERTY ePropType, object pvPropVal)
			{
			}
		}

		/// <summary>
		/// Any exception from the service lookup is swallowed, so the friendly-name scan still
		/// runs. For example, "Bob" fails as a sign-in id but can still match a contact shown as
		/// "BOB".
		/// </summary>
		private static IMessengerContact FindContact(string name)
		{
			try
			{
				object contact = Messenger.GetContact(name, Messenger.MyServiceId);
				if (contact != null)
				{
					var messengerContact = contact as IMessengerContact;
					// A contact with unknown status counts as not found, which gives the
					// friendly-name scan a chance.
					if (messengerContact != null && messengerContact.Status != MISTATUS.MISTATUS_UNKNOWN)
					{
						return messengerContact;
					}
				}
			}
			catch (Exception)
			{
			}

			// If the contact list does not expose the collection interface, the result is null,
			// the same as not found.
			var contacts = Messenger.MyContacts as IMessengerContacts;
			if (contacts == null)
			{
				return null;
			}

			// When several friendly names match, the first one in list order wins.
			foreach (IMessengerContact contact in contacts)
			{
				if (contact.FriendlyName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
				{
					return contact;
				}
			}

			return null;
		}

		/// <summary>
		/// The cast throws InvalidCastException if the service returns any other object type.
		/// </summary>
		private static IMessengerConversationWnd InstantMessage(IMessengerContact contact)
		{
			return (IMessengerConversationWnd)Messenger.InstantMessage(contact);
		}

		private static void ShowCantFindContact(string name)
		{
			MessageBox.Show(string.Format("Can't find {0}", name), "TalkTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private static void ShowNoContacts()
		{
			MessageBox.Show("Can't open the contacts list", "TalkTo", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// The result is empty when the messenger is not running. Unresolved names map to UNKNOWN,
		/// and duplicate names collapse into one key.
		/// </summary>
		public static Dictionary<string, MISTATUS> GetContactStatuses(IEnumerable<string> names)
		{
			var result = new Dictionary<string, MISTATUS>();
			if (Messenger != null)
			{
				foreach (var name in names)
				{
					result[name] = GetContactStatus(name);
				}
			}
			return result;
		}

		public static Dictionary<string, string> GetAllContactStatuses()
		{
			return GetAllContactStatuses(false);
		}

		/// <summary>
		/// Maps friendly name to sign-in name, and status is used only for filtering. With
		/// onlineOnly, offline and unknown contacts are dropped but away or busy ones are kept, and
		/// a repeated friendly name overwrites the earlier entry.
		/// </summary>
		public static Dictionary<string, string> GetAllContactStatuses(bool onlineOnly)
		{
			var result = new Dictionary<string, string>();
			if (Messenger != null)
			{
				var contacts = Messenger.MyContacts as IMessengerContacts;
				foreach (IMessengerContact contact in contacts)
				{
					var status = contact.Status;
					if (!onlineOnly || (status != MISTATUS.MISTATUS_OFFLINE &&
						status != MISTATUS.MISTATUS_UNKNOWN))
					{
						result[contact.FriendlyName] = contact.SigninName;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// UNKNOWN covers both the messenger not running and the contact not being found.
		/// </summary>
		public static MISTATUS GetContactStatus(string name)
		{
			if (Messenger == null)
			{
				return MISTATUS.MISTATUS_UNKNOWN;
			}
			IMessengerContact contact = FindContact(name);
			if (contact == null)
			{
				return MISTATUS.MISTATUS_UNKNOWN;
			}
			return contact.Status;
		}

		private static MessengerClass GetMessengerClass()
		{
			return GetMessengerClass(false);
		}

		private static MessengerClass GetMessengerClass(bool force)
		{
			if (!IsMessengerRunning() && !force)
			{
				return null;
			}
			return new MessengerClass();
		}

		/// <summary>
		/// Only the first matching process is examined, and its main module name must equal the
		/// expected executable name with case-sensitive comparison.
		/// </summary>
		private static bool IsMessengerRunning()
		{
			var processes = Process.GetProcessesByName("msnmsgr");
			if (processes.Length == 0)
			{
				return false;
			}
			return processes[0].MainModule.ModuleName == "msnmsgr.exe";
		}

		/// <summary>
		/// A draw of 0–4 maps to the five non-online statuses and 5–9 maps to online, so about half
		/// of the results are online.
		/// </summary>
		private static MISTATUS GetRandomStatus()
		{
			var random = new Random();
			int n = random.Next(0, 10);
			MISTATUS status;
			switch (n)
			{
				case 0:
					status = MISTATUS.MISTATUS_AWAY; break;
				case 1:
					status = MISTATUS.MISTATUS_BUSY; break;
				case 2:
					status = MISTATUS.MISTATUS_IDLE; break;
				case 3:
					status = MISTATUS.MISTATUS_OFFLINE; break;
				case 4:
					status = MISTATUS.MISTATUS_UNKNOWN; break;
				default:
					status = MISTATUS.MISTATUS_ONLINE; break;
			}
			return status;
		}

		/// <summary>
		/// Returns ten fixed entries, Name0 to Name9, each mapped to "Name".
		/// </summary>
		private static Dictionary<string, string> GetAllContactStatusesTest()
		{
			var result = new Dictionary<string, string>();
			for (int i = 0; i < 10; ++i)
			{
				result.Add("Name" + i, "Name");
			}
			return result;
		}

		/// <summary>
		/// Gives each name an independent random status, and a repeated name keeps the last draw.
		/// </summary>
		private static Dictionary<string, MISTATUS> GetContactStatusesTest(IEnumerable<string> names)
		{
			var result = new Dictionary<string, MISTATUS>();
			foreach (var name in names)
			{
				result[name] = GetRandomStatus();
			}
			return result;
		}
	}
}
