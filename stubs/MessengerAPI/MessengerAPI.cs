// Stand-in for the MessengerAPI interop of Windows Live Messenger, a host program that can't be had here.
// The signed-in user's contacts are read from the file named by MESSENGER_CONTACTS:
// one contact a line, sign-in name, friendly name and status word (ONLINE, AWAY, BUSY, IDLE, OFFLINE) separated by tabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace MessengerAPI
{
	public enum MISTATUS
	{
		MISTATUS_UNKNOWN,
		MISTATUS_OFFLINE,
		MISTATUS_ONLINE,
		MISTATUS_BUSY,
		MISTATUS_IDLE,
		MISTATUS_AWAY
	}

	public enum MPHONE_TYPE
	{
	}

	public enum MCONTACTPROPERTY
	{
	}

	public interface IMessengerContact
	{
		string FriendlyName { get; }
		string SigninName { get; }
		MISTATUS Status { get; }
	}

	public interface IMessengerContacts : IEnumerable
	{
	}

	public interface IMessengerConversationWnd
	{
		void AddContact(object vContact);
	}

	public class MessengerClass
	{
		private readonly Contacts contacts = new Contacts();

		public MessengerClass()
		{
			// Creating the COM object starts Messenger when it isn't running.
			if (Process.GetProcessesByName("msnmsgr").Length == 0)
			{
				Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "msnmsgr.exe")) { UseShellExecute = false });
			}
			string file = Environment.GetEnvironmentVariable("MESSENGER_CONTACTS");
			foreach (string line in file == null ? new string[0] : File.ReadAllLines(file))
			{
				string[] fields = line.Split('\t');
				if (fields.Length == 3)
				{
					contacts.Add(new Contact(fields[0], fields[1], (MISTATUS)Enum.Parse(typeof(MISTATUS), "MISTATUS_" + fields[2].Trim())));
				}
			}
		}

		public string MyServiceId
		{
			get { return "Messenger"; }
		}

		public object MyContacts
		{
			get { return contacts; }
		}

		public object GetContact(string bstrSigninName, string bstrServiceId)
		{
			return contacts.FirstOrDefault(c => c.SigninName.Equals(bstrSigninName, StringComparison.OrdinalIgnoreCase))
				?? new Contact(bstrSigninName, bstrSigninName, MISTATUS.MISTATUS_UNKNOWN);
		}

		public object InstantMessage(object vContact)
		{
			Console.WriteLine("Conversation with {0}", Describe(vContact));
			return new ConversationWnd();
		}

		private static string Describe(object vContact)
		{
			var contact = (IMessengerContact)vContact;
			return string.Format("{0} <{1}>", contact.FriendlyName, contact.SigninName);
		}

		private class Contact : IMessengerContact
		{
			public Contact(string signinName, string friendlyName, MISTATUS status)
			{
				SigninName = signinName;
				FriendlyName = friendlyName;
				Status = status;
			}

			public string FriendlyName { get; private set; }
			public string SigninName { get; private set; }
			public MISTATUS Status { get; private set; }
		}

		private class Contacts : List<Contact>, IMessengerContacts
		{
		}

		private class ConversationWnd : IMessengerConversationWnd
		{
			public void AddContact(object vContact)
			{
				Console.WriteLine("Added {0}", Describe(vContact));
			}
		}
	}
}
