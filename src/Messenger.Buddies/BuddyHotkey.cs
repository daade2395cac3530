namespace Messenger.Buddies
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Specifies the key modifier that has to be pressend in order to enable the hotkey
	/// </summary>
	[Flags]
	public enum ModifierKey : uint
	{
		/// <summary>
		/// No modifier
		/// </summary>
		None =		0x0000,

		/// <summary>
		/// The alt key
		/// </summary>
		Alt =		0x0001,

		/// <summary>
		/// The ctrl key
		/// </summary>
		Control =	0x0002,

		/// <summary>
		/// The shift key
		/// </summary>
		Shift =		0x0004,

		/// <summary>
		/// The windows key
		/// </summary>
		Win =		0x0008
	}
}
