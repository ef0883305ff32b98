// Stand-in for NativeUI, the menu library that lives in the game's scripts folder: menus in a pool, plain items,
// list items, checkbox items and sub-menus, with the events the scripts subscribe. A visible menu is worked by the
// game's frontend controls (GameStandIn.GameState) and printed as one "[menu] ..." line whenever its text changes;
// nothing is drawn on screen.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GameStandIn;

namespace NativeUI
{
    public delegate void ItemSelectEvent(UIMenu sender, UIMenuItem selectedItem, int index);
    public delegate void ItemActivatedEvent(UIMenu sender, UIMenuItem selectedItem);
    public delegate void ItemListEvent(UIMenuListItem sender, int newIndex);
    public delegate void ListChangedEvent(UIMenu sender, UIMenuListItem listItem, int newIndex);
    public delegate void ItemCheckboxEvent(UIMenuCheckboxItem sender, bool Checked);
    public delegate void MenuOpenEvent(UIMenu sender);

    public enum BadgeIcon { NONE, ARROW_RIGHT }

    /// <summary>A menu's banner picture; nothing is drawn, so it holds nothing.</summary>
    public class Sprite
    {
        public Sprite(string textureDict, string textureName, Point position, Size size) { }
    }

    public class MenuPool
    {
        readonly List<UIMenu> menus = new List<UIMenu>();

        public void Add(UIMenu menu) => menus.Add(menu);
        public bool IsAnyMenuOpen() => menus.Any(m => m.Visible);
        public void CloseAllMenus() { foreach (var m in menus) m.Visible = false; }

        /// <summary>Once a frame: the menus open now take the frame's controls, then the open ones are printed.</summary>
        public void ProcessMenus()
        {
            foreach (var m in menus.Where(m => m.Visible).ToList()) m.ProcessControl();
            foreach (var m in menus.Where(m => m.Visible)) m.Draw();
        }
    }

    public class UIMenu
    {
        public List<UIMenuItem> MenuItems = new List<UIMenuItem>();
        public event ItemSelectEvent OnItemSelect;
        public event MenuOpenEvent OnMenuOpen;
        readonly string title;
        UIMenu parentMenu;
        readonly Dictionary<UIMenuItem, UIMenu> children = new Dictionary<UIMenuItem, UIMenu>();
        bool visible, justOpened;
        int selection;
        string printed;

        public UIMenu(string title, string subtitle) { this.title = title; }

        public bool Visible
        {
            get => visible;
            set
            {
                bool opened = value && !visible;
                visible = value;
                justOpened = opened;
                if (!value) printed = null;
                if (opened) OnMenuOpen?.Invoke(this);
            }
        }

        public int CurrentSelection
        {
            get => MenuItems.Count == 0 ? 0 : (selection % MenuItems.Count + MenuItems.Count) % MenuItems.Count;
            set => selection = value;
        }

        public void SetBannerType(Sprite banner) { }
        public void AddItem(UIMenuItem item) { item.Parent = this; MenuItems.Add(item); }
        public void Clear() { MenuItems.Clear(); selection = 0; }
        public void RefreshIndex() => selection = 0;

        public void BindMenuToItem(UIMenu menuToBind, UIMenuItem itemToBindTo)
        {
            menuToBind.parentMenu = this;
            children[itemToBindTo] = menuToBind;
        }

        /// <summary>The frontend controls: up/down move, left/right change a list; as the library, accept selects and cancel
        /// goes back when the control is released.</summary>
        internal void ProcessControl()
        {
            // As the library does, a menu takes no controls in the frame it was opened (the key that opened it).
            if (justOpened) { justOpened = false; return; }
            if (GameState.IsControlJustReleased(202))
            {
                Visible = false;
                if (parentMenu != null) parentMenu.Visible = true;
                return;
            }
            if (MenuItems.Count == 0) return;
            if (GameState.IsControlJustPressed(188)) CurrentSelection--;
            if (GameState.IsControlJustPressed(187)) CurrentSelection++;
            var item = MenuItems[CurrentSelection];
            if (item is UIMenuListItem list)
            {
                if (GameState.IsControlJustPressed(189)) list.ChangeIndex(list.Index - 1);
                if (GameState.IsControlJustPressed(190)) list.ChangeIndex(list.Index + 1);
            }
            if (GameState.IsControlJustReleased(201)) SelectItem(item);
        }

        void SelectItem(UIMenuItem item)
        {
            if (!item.Enabled) return;
            if (item is UIMenuCheckboxItem box)
            {
                box.Checked = !box.Checked;
                box.RaiseCheckboxEvent();
                return;
            }
            OnItemSelect?.Invoke(this, item, CurrentSelection);
            item.RaiseActivated(this);
            if (children.TryGetValue(item, out var child))
            {
                Visible = false;
                child.Visible = true;
            }
        }

        /// <summary>Prints the menu as one line when its text differs from the last one printed.</summary>
        internal void Draw()
        {
            var items = MenuItems.Select((item, i) => i == CurrentSelection ? ">" + item.Show() + "<" : item.Show());
            string text = $"[menu] {title} > " + string.Join(" | ", items);
            if (text == printed) return;
            printed = text;
            GameState.Print(text);
        }
    }

    public class UIMenuItem
    {
        public string Text, Description;
        public bool Enabled = true;
        public BadgeIcon RightBadge;
        internal string RightLabel;
        internal UIMenu Parent;
        public event ItemActivatedEvent Activated;

        public UIMenuItem(string text) : this(text, "") { }
        public UIMenuItem(string text, string description) { Text = text; Description = description; }

        public void SetRightLabel(string text) => RightLabel = text;
        internal void RaiseActivated(UIMenu sender) => Activated?.Invoke(sender, this);
        internal virtual string Show() => string.IsNullOrEmpty(RightLabel) ? Text : Text + " " + RightLabel;
    }

    /// <summary>A list item's OnListChanged: the scripts subscribe both (item, index) and (menu, item, index) handlers.
    /// The (item, index) operator is in the derived class, so it is chosen whenever it fits (also for a parameterless
    /// `delegate { }`); the (menu, item, index) one in the base class is looked up only when it does not.</summary>
    public class ListChangedHandlers : MenuListChangedHandlers
    {
        internal ItemListEvent ItemHandlers;
        public void operator +=(ItemListEvent handler) => ItemHandlers += handler;
    }

    public class MenuListChangedHandlers
    {
        internal ListChangedEvent MenuHandlers;
        public void operator +=(ListChangedEvent handler) => MenuHandlers += handler;
    }

    public class UIMenuListItem : UIMenuItem
    {
        public List<object> Items;
        public ListChangedHandlers OnListChanged = new ListChangedHandlers();
        int index;

        public UIMenuListItem(string text, List<object> items, int index) : this(text, items, index, "") { }
        public UIMenuListItem(string text, List<object> items, int index, string description) : base(text, description)
        {
            Items = items;
            this.index = index;
        }

        /// <summary>The selected entry; a negative or too large index wraps around the list.</summary>
        public int Index
        {
            get => Items.Count == 0 ? 0 : (index % Items.Count + Items.Count) % Items.Count;
            set => index = value;
        }

        public List<object> Collection { get => Items; set => Items = value; }
        public object SelectedItem => IndexToItem(Index);
        public object Value => SelectedItem;
        public object IndexToItem(int i) => Items[i];

        internal void ChangeIndex(int newIndex)
        {
            Index = newIndex;
            OnListChanged.ItemHandlers?.Invoke(this, Index);
            OnListChanged.MenuHandlers?.Invoke(Parent, this, Index);
        }

        internal override string Show() => Items.Count == 0 ? Text : $"{Text} <{Items[Index]}>";
    }

    public class UIMenuCheckboxItem : UIMenuItem
    {
        public bool Checked;
        public event ItemCheckboxEvent CheckboxEvent;

        public UIMenuCheckboxItem(string text, bool check) : this(text, check, "") { }
        public UIMenuCheckboxItem(string text, bool check, string description) : base(text, description) { Checked = check; }

        internal void RaiseCheckboxEvent() => CheckboxEvent?.Invoke(this, Checked);
        internal override string Show() => (Checked ? "[x] " : "[ ] ") + Text;
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>Missing from .NET Framework 4.8; the compiler marks the += operators above with it.</summary>
    internal sealed class CompilerFeatureRequiredAttribute : Attribute
    {
        public CompilerFeatureRequiredAttribute(string featureName) { }
    }
}
