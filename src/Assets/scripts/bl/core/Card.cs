using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.scripts.bl.core
{
	/// <summary>
	/// One shared instance exists per type and color, handed out by GetCard, so cards can be
	/// compared by reference.
	/// </summary>
	[Serializable]
    public class Card : ICard
    {
		#region Fields
        private readonly eCardType _card;

        private readonly eCardColor _color;

        private ePlayTyp _lastPlayTyp;

        /// <summary>
        /// Cache of every card created so far; GetCard adds to it and SetCardsTrumpValue goes
        /// through it.
        /// </summary>
        private static readonly List<Card> Cards = new List<Card>();
		#endregion Fields

		#region Properties
        /// <summary>
        /// Gets the ea.
        /// </summary>
        /// <value>
        /// The ea.
        /// </value>
        public static ICard EA { get { return GetCard(eCardType.Ass, eCardColor.Eichel); } }

        /// <summary>
        /// Gets the ez.
        /// </summary>
        /// <value>
        /// The ez.
        /// </value>
        public static ICard EZ { get { return GetCard(eCardType.Zehner, eCardColor.Eichel); } }

        /// <summary>
        /// Gets the ek.
        /// </summary>
        /// <value>
        /// The ek.
        /// </value>
        public static ICard EK { get { return GetCard(eCardType.König, eCardColor.Eichel); } }

        /// <summary>
        /// Gets the eo.
        /// </summary>
        /// <value>
        /// The eo.
        /// </value>
        public static ICard EO { get { return GetCard(eCardType.Ober, eCardColor.Eichel); } }

        /// <summary>
        /// Gets the eu.
        /// </summary>
        /// <value>
        /// The eu.
        /// </value>
        public static ICard EU { get { return GetCard(eCardType.Unter, eCardColor.Eichel); } }

        /// <summary>
        /// Gets the E9.
        /// </summary>
        /// <value>
        /// The E9.
        /// </value>
        public static ICard E9 { get { return GetCard(eCardType.Neuner, eCardColor.Eichel); } }

        /// <summary>
        /// Gets the E8.
        /// </summary>
        /// <value>
        /// The E8.
        /// </value>
        public static ICard E8 { get { return GetCard(eCardType.Achter, eCardColor.Eichel); } }

        /// <summary>
        /// Gets the E7.
        /// </summary>
        /// <value>
        /// The E7.
        /// </value>
        public static ICard E7 { get { return GetCard(eCardType.Siebener, eCardColor.Eichel); } }

        /// <summary>
        /// Gets the ha.
        /// </summary>
        /// <value>
        /// The ha.
        /// </value>
        public static ICard HA { get { return GetCard(eCardType.Ass, eCardColor.Herz); } }

        /// <summary>
        /// Gets the HZ.
        /// </summary>
        /// <value>
        /// The hz.
        /// </value>
        public static ICard HZ { get { return GetCard(eCardType.Zehner, eCardColor.Herz); } }

        /// <summary>
        /// Gets the HK.
        /// </summary>
        /// <value>
        /// The hk.
        /// </value>
        public static ICard HK { get { return GetCard(eCardType.König, eCardColor.Herz); } }

        /// <summary>
        /// Gets the HO.
        /// </summary>
        /// <value>
        /// The ho.
        /// </value>
        public static ICard HO { get { return GetCard(eCardType.Ober, eCardColor.Herz); } }

        /// <summary>
        /// Gets the HU.
        /// </summary>
        /// <value>
        /// The hu.
        /// </value>
        public static ICard HU { get { return GetCard(eCardType.Unter, eCardColor.Herz); } }

        /// <summary>
        /// Gets the H9.
        /// </summary>
        /// <value>
        /// The h9.
        /// </value>
        public static ICard H9 { get { return GetCard(eCardType.Neuner, eCardColor.Herz); } }

        /// <summary>
        /// Gets the H8.
        /// </summary>
        /// <value>
        /// The h8.
        /// </value>
        public static ICard H8 { get { return GetCard(eCardType.Achter, eCardColor.Herz); } }

        /// <summary>
        /// Gets the H7.
        /// </summary>
        /// <value>
        /// The h7.
        /// </value>
        public static ICard H7 { get { return GetCard(eCardType.Siebener, eCardColor.Herz); } }

        /// <summary>
        /// Gets the ga.
        /// </summary>
        /// <value>
        /// The ga.
        /// </value>
        public static ICard GA { get { return GetCard(eCardType.Ass, eCardColor.Grün); } }

        /// <summary>
        /// Gets the GZ.
        /// </summary>
        /// <value>
        /// The gz.
        /// </value>
        public static ICard GZ { get { return GetCard(eCardType.Zehner, eCardColor.Grün); } }

        /// <summary>
        /// Gets the GK.
        /// </summary>
        /// <value>
        /// The GK.
        /// </value>
        public static ICard GK { get { return GetCard(eCardType.König, eCardColor.Grün); } }

        /// <summary>
        /// Gets the GO.
        /// </summary>
        /// <value>
        /// The go.
        /// </value>
        public static ICard GO { get { return GetCard(eCardType.Ober, eCardColor.Grün); } }

        /// <summary>
        /// Gets the GU.
        /// </summary>
        /// <value>
        /// The gu.
        /// </value>
        public static ICard GU { get { return GetCard(eCardType.Unter, eCardColor.Grün); } }

        /// <summary>
        /// Gets the G9.
        /// </summary>
        /// <value>
        /// The g9.
        /// </value>
        public static ICard G9 { get { return GetCard(eCardType.Neuner, eCardColor.Grün); } }

        /// <summary>
        /// Gets the G8.
        /// </summary>
        /// <value>
        /// The g8.
        /// </value>
        public static ICard G8 { get { return GetCard(eCardType.Achter, eCardColor.Grün); } }

        /// <summary>
        /// Gets the G7.
        /// </summary>
        /// <value>
        /// The g7.
        /// </value>
        public static ICard G7 { get { return GetCard(eCardType.Siebener, eCardColor.Grün); } }

        /// <summary>
        /// Gets the sa.
        /// </summary>
        /// <value>
        /// The sa.
        /// </value>
        public static ICard SA { get { return GetCard(eCardType.Ass, eCardColor.Schellen); } }

        /// <summary>
        /// Gets the SZ.
        /// </summary>
        /// <value>
        /// The sz.
        /// </value>
        public static ICard SZ { get { return GetCard(eCardType.Zehner, eCardColor.Schellen); } }

        /// <summary>
        /// Gets the SK.
        /// </summary>
        /// <value>
        /// The SK.
        /// </value>
        public static ICard SK { get { return GetCard(eCardType.König, eCardColor.Schellen); } }

        /// <summary>
        /// Gets the SO.
        /// </summary>
        /// <value>
        /// The so.
        /// </value>
        public static ICard SO { get { return GetCard(eCardType.Ober, eCardColor.Schellen); } }

        /// <summary>
        /// Gets the SU.
        /// </summary>
        /// <value>
        /// The su.
        /// </value>
        public static ICard SU { get { return GetCard(eCardType.Unter, eCardColor.Schellen); } }

        /// <summary>
        /// Gets the S9.
        /// </summary>
        /// <value>
        /// The s9.
        /// </value>
        public static ICard S9 { get { return GetCard(eCardType.Neuner, eCardColor.Schellen); } }

        /// <summary>
        /// Gets the S8.
        /// </summary>
        /// <value>
        /// The s8.
        /// </value>
        public static ICard S8 { get { return GetCard(eCardType.Achter, eCardColor.Schellen); } }

        /// <summary>
        /// Gets the S7.
        /// </summary>
        /// <value>
        /// The s7.
        /// </value>
        public static ICard S7 { get { return GetCard(eCardType.Siebener, eCardColor.Schellen); } }
       
        /// <summary>
        /// Gets the type of the card.
        /// </summary>
        /// <value>
        /// The type of the card.
        /// </value>
        public eCardType Cardtype
        {
            get { return _card; }
        }

        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public eCardColor Color
        {
            get { return _color; }
        }

        /// <summary>
        /// Gets the value of the card.
        /// </summary>
        /// <value>
        /// The value of the card.
        /// </value>
        public int CardValue { get; private set; }
      		
        /// <summary>
        /// Gets the trump value.
        /// </summary>
        /// <value>
        /// The trump value.
        /// </value>
        public int TrumpValue { get; private set; }
		#endregion Properties

		#region Construction
        private Card() { }

        private Card(eCardType card, eCardColor color)
        {
            _card = card;
            _color = color;

            // Card points: Ass 11, Zehner 10, König 4, Ober 3, Unter 2, all others 0, which makes
            // 120 for the 32-card deck.
            switch (Cardtype)
            {
                case eCardType.Ass:
                    CardValue = 11;
                    break;
                case eCardType.Zehner:
                    CardValue = 10;
                    break;
                case eCardType.König:
                    CardValue = 4;
                    break;
                case eCardType.Ober:
                    CardValue = 3;
                    break;
                case eCardType.Unter:
                    CardValue = 2;
                    break;                    
                default:
                    CardValue = 0;
                    break;
            }
        }
		#endregion Construction

		#region ToString
        /// <summary>
        /// Returns eine Zeichenfolge, die das aktuelle Objekt darstellt.
        /// </summary>
        /// <returns>
        /// Eine Zeichenfolge, die das aktuelle Objekt darstellt.
        /// </returns>
        public override string ToString()
        {
            return Cardtype.ToString() + "|" + Color.ToString();
        }
		#endregion ToString

        /// <summary>
        /// Gets the get card.
        /// </summary>
        /// <param name="eCard">The e card.</param>
        /// <param name="eColor">The e color.</param>
        /// <returns></returns>
        public static Card GetCard(eCardType eCard, eCardColor eColor)
        {
            // Returns the cached card when there is one, so each type and color pair exists only
            // once.
            Card card = Cards.FirstOrDefault(c => c.Cardtype == eCard && c.Color == eColor);
            if (card == null)
            {
                card = new Card(eCard, eColor);
                Cards.Add(card);
            }

            return card;
        }

        /// <summary>
        /// Sets the type of the card trump value.
        /// </summary>
        /// <param name="playType">Type of the play.</param>
        public static void SetCardsTrumpValue(ePlayTyp playType)
        {
            // Only cards already taken from GetCard are updated; cards requested later keep a
            // TrumpValue of 0 until updated themselves.
            foreach (Card card in Cards)
            {
                card.SetCardTrumpValue(playType);
            }
        }

        /// <summary>
        /// Sets the type of the card trump value.
        /// </summary>
        /// <param name="playType">Type of the play.</param>
        public void SetCardTrumpValue(ePlayTyp playType)
        {
            // Skips the work when the play type has not changed. Because the field starts at the
            // enum default, the first call with that value sets nothing and TrumpValue stays 0.
            if(_lastPlayTyp == playType)
                return;

            _lastPlayTyp = playType;
            
            // Only the main level of the play type picks the ranking, so its variants share one
            // table.
            switch (PlayTypeHelper.GetMainLevel(playType))
            {
                // Wenz: the Unter rank 11 down to 8 in color order Eichel, Grün, Herz, Schellen;
                // the rest rank Ass 7 down to Siebener 1, with the Ober at 4.
                case ePlayTyp.Wenz:                
                case ePlayTyp.WenzDu:
                    switch (Cardtype)
                    {
                        case eCardType.Unter:
                            switch (Color)
                            {
                                case eCardColor.Eichel:
                                    TrumpValue = 11;
                                    break;
                                case eCardColor.Grün:
                                    TrumpValue = 10;
                                    break;
                                case eCardColor.Herz:
                                    TrumpValue = 9;
                                    break;
                                case eCardColor.Schellen:
                                    TrumpValue = 8;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case eCardType.Ass:
                            TrumpValue = 7;
                            break;
                        case eCardType.Zehner:
                            TrumpValue = 6;
                            break;
                        case eCardType.König:
                            TrumpValue = 5;
                            break;
                        case eCardType.Ober:
                            TrumpValue = 4;
                            break;
                        case eCardType.Neuner:
                            TrumpValue = 3;
                            break;
                        case eCardType.Achter:
                            TrumpValue = 2;
                            break;
                        case eCardType.Siebener:
                            TrumpValue = 1;
                            break;
                    }
                    break;
                // Geier: the same table with the Ober on top and the Unter at 4.
                case ePlayTyp.Geier:                
                case ePlayTyp.GeierDu:
                    switch (Cardtype)
                    {
                        case eCardType.Ober:
                            switch (Color)
                            {
                                case eCardColor.Eichel:
                                    TrumpValue = 11;
                                    break;
                                case eCardColor.Grün:
                                    TrumpValue = 10;
                                    break;
                                case eCardColor.Herz:
                                    TrumpValue = 9;
                                    break;
                                case eCardColor.Schellen:
                                    TrumpValue = 8;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case eCardType.Ass:
                            TrumpValue = 7;
                            break;
                        case eCardType.Zehner:
                            TrumpValue = 6;
                            break;
                        case eCardType.König:
                            TrumpValue = 5;
                            break;
                        case eCardType.Unter:
                            TrumpValue = 4;
                            break;
                        case eCardType.Neuner:
                            TrumpValue = 3;
                            break;
                        case eCardType.Achter:
                            TrumpValue = 2;
                            break;
                        case eCardType.Siebener:
                            TrumpValue = 1;
                            break;
                    }
                    break;
                // All other play types: Ober 14 to 11, then Unter 10 to 7, then Ass 6 down to
                // Siebener 1.
                default:                    
                    switch (Cardtype)
                    {
                        case eCardType.Ober:
                            switch (Color)
                            {
                                case eCardColor.Eichel:
                                    TrumpValue = 14;
                                    break;
                                case eCardColor.Grün:
                                    TrumpValue = 13;
                                    break;
                                case eCardColor.Herz:
                                    TrumpValue = 12;
                                    break;
                                case eCardColor.Schellen:
                                    TrumpValue = 11;
                                    break;
                            }
                            break;
                        case eCardType.Unter:
                            switch (Color)
                            {
                                case eCardColor.Eichel:
                                    TrumpValue = 10;
                                    break;
                                case eCardColor.Grün:
                                    TrumpValue = 9;
                                    break;
                                case eCardColor.Herz:
                                    TrumpValue = 8;
                                    break;
                                case eCardColor.Schellen:
                                    TrumpValue = 7;
                                    break;
                            }
                            break;
                        case eCardType.Ass:
                            TrumpValue = 6;
                            break;
                        case eCardType.Zehner:
                            TrumpValue = 5;
                            break;
                        case eCardType.König:
                            TrumpValue = 4;
                            break;
                        case eCardType.Neuner:
                            TrumpValue = 3;
                            break;
                        case eCardType.Achter:
                            TrumpValue = 2;
                            break;
                        case eCardType.Siebener:
                            TrumpValue = 1;
                            break;
                    }
                    break;
            }
            
        }
    }
}
