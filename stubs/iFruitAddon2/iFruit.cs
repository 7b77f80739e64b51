// Small working replacement of the iFruitAddon2 phone library: the phone's contact list, and a
// contact that, once dialled, is answered after its DialTimeout of game time when the mod calls
// Update() (every frame), as the real phone does.
using System.Collections.Generic;
using GTA;

namespace iFruitAddon2
{
	public delegate void ContactAnsweredEvent(iFruitContact contact);

	public class ContactIcon
	{
		public ContactIcon(string name) { Name = name; }
		public string Name { get; }
	}

	public class iFruitContact
	{
		public iFruitContact(string name) { Name = name; }
		public string Name { get; set; }
		public int DialTimeout { get; set; }
		public bool Active { get; set; } = true;
		public ContactIcon Icon { get; set; }
		public event ContactAnsweredEvent Answered;
		int answerAt = -1;

		/// <summary>Dials the contact; it answers DialTimeout ms of game time later (a call already
		/// ringing is not dialled anew).</summary>
		public void Call()
		{
			if (Active && answerAt < 0) answerAt = Game.GameTime + DialTimeout;
		}

		internal void Update()
		{
			if (answerAt < 0 || Game.GameTime < answerAt) return;
			answerAt = -1;
			Answered?.Invoke(this);
		}
	}

	public class CustomiFruit
	{
		/// <summary>Every phone made, so that the player (the host's "call") can dial its contacts.</summary>
		internal static readonly List<CustomiFruit> Phones = new List<CustomiFruit>();

		public CustomiFruit() { Phones.Add(this); }
		public List<iFruitContact> Contacts { get; } = new List<iFruitContact>();
		public bool IsOpen { get; private set; }

		public void Update()
		{
			foreach (iFruitContact contact in Contacts.ToArray()) contact.Update();
		}

		public void Close() { IsOpen = false; }
	}
}
