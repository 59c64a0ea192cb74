// Stand-in for XNA 3.1's GamerServices: the console's sign-in, guide and marketplace service,
// which MonoGame does not have. It holds only the members that the game calls. There is no
// store here: the copy is unpaid and stays in trial mode.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Where the guide shows its notifications.
    /// </summary>
    public enum NotificationPosition
    {
        CenterRight
    }


    /// <summary>
    /// What a signed-in gamer is shown to be doing.
    /// </summary>
    public enum GamerPresenceMode
    {
        AtMenu
    }


    /// <summary>
    /// The guide: trial state, marketplace and notification settings.
    /// </summary>
    public static class Guide
    {
        /// <summary>
        /// True: this copy is unpaid. Only a test's own call sets it.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        public static bool IsScreenSaverEnabled { get; set; } = true;

        public static NotificationPosition NotificationPosition { get; set; }

        /// <summary>
        /// There is no store here: the request is written to the console and nothing changes.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Marketplace requested for " + player + ": no store is available.");
        }
    }


    /// <summary>
    /// A gamer's presence, as shown to friends.
    /// </summary>
    public class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }
    }


    /// <summary>
    /// What a gamer is allowed to do.
    /// </summary>
    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; internal set; }
    }


    /// <summary>
    /// A gamer profile.
    /// </summary>
    public abstract class Gamer
    {
        static readonly SignedInGamerCollection signedInGamers =
            new SignedInGamerCollection(new SignedInGamer(PlayerIndex.One, true, true));

        /// <summary>
        /// The profiles signed in on this machine: one local profile on PlayerIndex.One.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }
    }


    /// <summary>
    /// A gamer signed in on one controller.
    /// </summary>
    public class SignedInGamer : Gamer
    {
        internal SignedInGamer(PlayerIndex playerIndex, bool isSignedInToLive, bool allowPurchaseContent)
        {
            PlayerIndex = playerIndex;
            IsSignedInToLive = isSignedInToLive;
            Presence = new GamerPresence();
            Privileges = new GamerPrivileges { AllowPurchaseContent = allowPurchaseContent };
        }

        public PlayerIndex PlayerIndex { get; private set; }

        public bool IsSignedInToLive { get; private set; }

        public GamerPresence Presence { get; private set; }

        public GamerPrivileges Privileges { get; private set; }
    }


    /// <summary>
    /// The signed-in gamers, indexed by the controller they signed in on.
    /// </summary>
    public class SignedInGamerCollection : IEnumerable<SignedInGamer>
    {
        readonly List<SignedInGamer> gamers;

        internal SignedInGamerCollection(params SignedInGamer[] gamers)
        {
            this.gamers = new List<SignedInGamer>(gamers);
        }

        /// <summary>
        /// The gamer signed in on that controller, or null where nobody is.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return gamers.Find(gamer => gamer.PlayerIndex == index); }
        }

        public IEnumerator<SignedInGamer> GetEnumerator()
        {
            return gamers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
