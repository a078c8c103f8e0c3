/*
 * Holds process-wide static state for networked play: a table of connected players keyed by
 * string, two role flags and a server address, and lookup of the twelve canned chat texts for the
 * Online_Button ids. GetDefaultText picks the text table by asking the language helper, checking
 * Bavarian first and English second, and otherwise uses its own German table. All three tables map
 * the same twelve ids. Any other id falls through to an empty string.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.BL {
    public static class GameUserInfo {
        /// <summary>
        /// Shared for the lifetime of the process. The reference is readonly, but any caller can
        /// add or remove entries, and Dictionary.Add throws on a duplicate key.
        /// </summary>
        public static readonly Dictionary<string, Playeridname> NetworkPlayers =
            new Dictionary<string, Playeridname>();

        public const string ServerUrl = "http://www.cardgame-server.example/schafkopf/";
        /// <summary>
        /// These two flags are independent, and nothing in this class stops both from being true at
        /// once.
        /// </summary>
        public static bool isBTServer { get; set; }
        public static bool isBTClient { get; set; }
        public static string BTServerAddress { get; set; }
        /// <summary>
        /// This is a struct, so reading an entry from NetworkPlayers returns a copy. Changing a
        /// field on that copy does not change the stored entry until the value is written back
        /// under its key.
        /// </summary>
        public struct Playeridname {
            public NetworkPlayer NetworkId;
            public string Id;
            public string Name;
            public string BTClientAddress;
        }

        /// <summary>
        /// Bavarian is tested before English, so if both checks were true the Bavarian table would
        /// win. Ids are matched exactly and case-sensitively. For example, "Online_Button4" gives
        /// "Hatte nichts" when neither language matches, and "Online_Button13" gives "".
        /// </summary>
        public static string GetDefaultText(string buttonid) {
            // Starting from an empty string means an unknown id returns "" rather than null.
            var text = string.Empty;
            if (language.IsBavarian())
                return GetDefaultTextBay(buttonid);
            if (language.IsEnglish())
                return GetDefaultTextEnglish(buttonid);
            switch (buttonid) {
                case "Online_Button1":
                    text = "Ach ne";
                    break;
                case "Online_Button2":
                    text = "hehe";
                    break;
                case "Online_Button3":
                    text = "Sorry";
                    break;
                case "Online_Button4":
                    text = "Hatte nichts";
                    break;
                case "Online_Button5":
                    text = "Oma";
                    break;
                case "Online_Button6":
                    text = "Bitte";
                    break;
                case "Online_Button7":
                    text = "Danke";
                    break;
                case "Online_Button8":
                    text = "^^";
                    break;
                case "Online_Button9":
                    text = "Echt jetzt?";
                    break;
                case "Online_Button10":
                    text = "gut gespielt";
                    break;
                case "Online_Button11":
                    text = "blöd gelaufen";
                    break;
                case "Online_Button12":
                    text = "letztes Spiel";
                    break;
            }
            return text;
        }

        /// <summary>
        /// Holds the English texts for the same twelve ids. It is reached only through
        /// GetDefaultText.
        /// </summary>
        private static string GetDefaultTextEnglish(string buttonid) {
            var text = string.Empty;
            switch (buttonid) {
                case "Online_Button1":
                    text = "No No No";
                    break;
                case "Online_Button2":
                    text = "Haha";
                    break;
                case "Online_Button3":
                    text = "Sorry";
                    break;
                case "Online_Button4":
                    text = "Loser";
                    break;
                case "Online_Button5":
                    text = "Easy going";
                    break;
                case "Online_Button6":
                    text = "Please";
                    break;
                case "Online_Button7":
                    text = "Thanks";
                    break;
                case "Online_Button8":
                    text = "^^";
                    break;
                case "Online_Button9":
                    text = "Really?";
                    break;
                case "Online_Button10":
                    text = "well played";
                    break;
                case "Online_Button11":
                    text = "shit happens";
                    break;
                case "Online_Button12":
                    text = "last round";
                    break;
            }
            return text;
        }

        /// <summary>
        /// Holds the Bavarian texts. Ids 1, 2, 5, 8 and 9 give the same text as the default German
        /// table.
        /// </summary>
        private static string GetDefaultTextBay(string buttonid) {
            var text = string.Empty;
            switch (buttonid) {
                case "Online_Button1":
                    text = "Ach ne";
                    break;
                case "Online_Button2":
                    text = "hehe";
                    break;
                case "Online_Button3":
                    text = "Pfui";
                    break;
                case "Online_Button4":
                    text = "Hod nix";
                    break;
                case "Online_Button5":
                    text = "Oma";
                    break;
                case "Online_Button6":
                    text = "Bassd scho";
                    break;
                case "Online_Button7":
                    text = "Measse";
                    break;
                case "Online_Button8":
                    text = "^^";
                    break;
                case "Online_Button9":
                    text = "Echt jetzt?";
                    break;
                case "Online_Button10":
                    text = "guad gespuit";
                    break;
                case "Online_Button11":
                    text = "bled gelaffa";
                    break;
                case "Online_Button12":
                    text = "letzte Runde";
                    break;
            }
            return text;
        }
    }
}
