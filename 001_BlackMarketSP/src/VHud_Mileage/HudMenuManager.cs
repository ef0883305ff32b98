/*
 * Builds a NativeUI menu tree: a main menu whose eleven buttons each open a submenu, and submenus
 * whose items run a handler when activated. Every menu is registered in the shared MenuPool and
 * given the same 431x107 banner sprite. Submenus are built eagerly while the main menu is
 * constructed, so the whole tree exists once the constructor returns.
 */
using NativeUI;
using System;
using System.Collections.Generic;
using System.Linq;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace VHud_Mileage
{
    public partial class HudMenuManager
    {
        private UIMenu _mainMenu;
        private MenuPool _menuPool;
        private VHud_Mod _mainScript;

        /// <summary>
        /// Keeps the script and the pool passed in, then builds the tree at once; the pool must be
        /// ready before this runs, because every builder adds to it.
        /// </summary>
        public HudMenuManager(VHud_Mod mainScript, MenuPool menuPool)
        {
            _mainScript = mainScript;
            _menuPool = menuPool;
            InitializeMainMenu();
        }
        private void InitializeMainMenu()
        {
            // The main menu is added to the pool before any submenu, so it sits first in the pool.
            _mainMenu = new UIMenu(FriendlyName.HudMainMenu, FriendlyName.HudSubtitle);
            _menuPool.Add(_mainMenu);
            // The sprite is anchored at the origin at 431x107, the same size every submenu here
            // uses, so headers look identical across the tree.
            Sprite header = new Sprite(FriendlyName.HudBannerDict, FriendlyName.HudInteractionText, new Point(0,0), new System.Drawing.Size(431, 107));
            _mainMenu.SetBannerType(header);
#pragma warning disable format
            // Each builder is called while this array is filled, so all submenus are created and
            // pooled here, in this order, before any main-menu button exists.
            var menuItems = new[]
            {
                (FriendlyName.HudPauseMenu, HudPauseMenu()),
                (FriendlyName.HudOptionsMenu, HudOptionsMenu()),
                (FriendlyName.HudAppsPause, AppsPause()),
                (FriendlyName.HudStoryMenu, HudKpercMenu()),
                (FriendlyName.HudCharacterMenu, HudCharacterMenu()),
                (FriendlyName.HudHelpMenu, HudHelpMenu()),
                (FriendlyName.HudExtraMenu, HudTurnsMenu()),
                (FriendlyName.HudOnlineMenu, HudBonusesMenu()),
                (FriendlyName.HudDLCMenu, HudLangMenu()),
                (FriendlyName.HudSocialClubMenu, HudScaleformMenu()),
                (FriendlyName.HudTutorialMenu, HudVersionMenu())
            };
#pragma warning restore format
            // Array order sets button order; each button gets an arrow label and is bound so
            // selecting it opens its paired submenu.
            foreach (var (text, menu) in menuItems)
            {
                var menuButton = new UIMenuItem(text);
                menuButton.SetRightLabel(FriendlyName.HudSmallArrow);
                _mainMenu.AddItem(menuButton);
                _mainMenu.BindMenuToItem(menu, menuButton);
            }
        }
        private UIMenu HudPauseMenu()
        {
            UIMenu pauseMenu = new UIMenu(FriendlyName.HudPauseMenu, FriendlyName.HudPauseSubtitle);
            _menuPool.Add(pauseMenu);
            Sprite header = new Sprite(FriendlyName.HudBannerDict, FriendlyName.HudInteractionText, new Point(0, 0), new System.Drawing.Size(431, 107));
            pauseMenu.SetBannerType(header);
#pragma warning disable format
            // Handlers are only referenced here; none runs until its item is activated.
            var list = new[]
            {
                (FriendlyName.HudTurnRadar, (Action)TurnRadar),
                (FriendlyName.HudMenuHint, (Action)HudMenuHint),
                (FriendlyName.HudTurnGpsFootsteps, (Action)TurnGPSFootsteps)
            };
#pragma warning restore format
            foreach (var (label, action) in list)
            {
                var item = new UIMenuItem(label);
                // Each foreach iteration has its own action variable, so every item calls its own
                // handler, not the last one in the list; sender and event args are ignored.
                item.Activated += (_, __) => action();
                pauseMenu.AddItem(item);
            }
            return pauseMenu;
        }
        private UIMenu HudOptionsMenu()
        {
            UIMenu optionsMenu = new UIMenu(FriendlyName.HudOptionsTitle, FriendlyName.HudOptionsSubtitle);
            _menuPool.Add(optionsMenu);
            Sprite header = new Sprite(FriendlyName.HudBannerDict, FriendlyName.HudInteractionText, new Point(0, 0), new System.Drawing.Size(431, 107));
            optionsMenu.SetBannerType(header);
#pragma warning disable format
            var list = new[]
            {
                (FriendlyName.HudWeaponColorGang, (Action)WeaponsColorGang),
                (FriendlyName.HudBlipNetwork, (Action)ColorBlipNetwork),
                (FriendlyName.HudRadarMarkerColor, (Action)RadarMarkerColor),
                (FriendlyName.HudUndergroundMode, (Action)UndergroundMode),
                (FriendlyName.HudColorBGtype, (Action)CycleBgType),
                (FriendlyName.HudTrailers, (Action)Trails),
                (FriendlyName.HudCycleBgRadar, (Action)CycleRadarBackground)
            };
#pragma warning restore format
            foreach (var (label, action) in list)
            {
                var item = new UIMenuItem(label);
                // Same wiring as the pause menu: activation calls the paired handler directly.
                item.Activated += (_, __) => action();
                optionsMenu.AddItem(item);
            }
            return optionsMenu;
        }
        private UIMenu AppsPause()
        {
#pragma warning disable format
            // The list is built before the menu, which is harmless because the handlers are only
            // stored, not called, until an item is activated.
            var Radar = new[]
            {
                (FriendlyName.HudRadarSmall, (Action)RadarZoomSmall),
                (FriendlyName.HudRadarSmaller, (Action)RadarZoomSmaller),
                (FriendlyName.HudRadarClock, (Action)RadarZoomClock),
                (FriendlyName.HudRadarAlternate, (Action)RadarZoomAlternate)
            };
#pragma warning restore format
            // Its title reuses the text of the main-menu button that opens it.
            UIMenu RadarMenu = new UIMenu(FriendlyName.HudAppsPause, FriendlyName.HudAppsSubtitle);
            _menuPool.Add(RadarMenu);
            Sprite header = new Sprite(FriendlyName.HudBannerDict, FriendlyName.HudInteractionText, new Point(0, 0), new System.Drawing.Size(431, 107));
            RadarMenu.SetBannerType(header);
            foreach (var (label, action) in Radar)
            {
                var item = new UIMenuItem(label);
                item.Activated += (_, __) => action();
                RadarMenu.AddItem(item);
            }
            return RadarMenu;
        }


    }
}
