// Small working replacement of iFruitAddon2 (phone contacts added to the game's phone): a contact added to a
// CustomiFruit joins the game's phone book, and calling it (the host's `phone NAME`) raises its Answered event.
using System.Collections.Generic;
using GameStandIn;

namespace iFruitAddon2
{
    public delegate void ContactAnsweredEvent(iFruitContact contact);

    public class iFruitContact
    {
        public string Name { get; }
        public int DialTimeout { get; set; }
        public bool Active { get; set; } = true;
        public event ContactAnsweredEvent Answered;

        public iFruitContact(string name) { Name = name; }

        internal void Call()
        {
            if (Active) Answered?.Invoke(this);
        }
    }

    public class ContactCollection : List<iFruitContact>
    {
        public new void Add(iFruitContact contact)
        {
            base.Add(contact);
            GameState.PhoneContacts[contact.Name] = contact.Call;
        }
    }

    public class CustomiFruit
    {
        public ContactCollection Contacts { get; } = new ContactCollection();
        public void Update() { }
        public void Close(int delay = 0) { }
    }
}
