// Small working replacement of PlayerCompanion (the wallet). The wallet is the player's own money: NPCInteract pays
// its robbery and exchange rewards into it and nothing reads a separate amount back, so the money is the player's.
using GameStandIn;

namespace PlayerCompanion
{
    public static class Companion
    {
        public static WalletManager Wallet { get; } = new WalletManager();
    }

    public class WalletManager
    {
        public int Money { get => GameState.PlayerMoney; set => GameState.PlayerMoney = value; }
    }
}
