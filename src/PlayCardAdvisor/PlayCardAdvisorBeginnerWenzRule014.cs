/*
 * For the declarer who is not leading, when a suit is led for the first time and they are void in
 * it, answers with the lowest trump that still beats the trick. Otherwise it keeps the card the
 * base class advised.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
    public class PlayCardAdvisorBeginnerWenzRule014 : PlayCardAdvisorBase
    {
        #region constructor

        public PlayCardAdvisorBeginnerWenzRule014()
            : base(ePlayTyp.Wenz, 40U)
        {
            this.Description = " Spieler + Farbe erste mal gespielt + bin frei => stechen";
			// Geier, WenzDu and GeierDu are listed in PlayTyps next to the Wenz given to the base
			// constructor.
			this.PlayTyps.Add(ePlayTyp.Geier);
			this.PlayTyps.Add(ePlayTyp.WenzDu);
			this.PlayTyps.Add(ePlayTyp.GeierDu);
        }

        #endregion

        #region methods

        public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
        {
            // The checks below take no arguments and read the state the base holds, so the base
            // call comes first with this call's hand and round.
            var ret = base.GetPlayCard(hand, play, player, round);

            if (this.IsPlayer())
            {
                if (this.IsFirst() == false)
                {
                    if (IsColorPlayed())
                    {
						if (IsColorPlayedFirstTime()) 
                        {
							if (IsPlayerColorFree())
							{
								// Ordering by TrumpValue and taking the first picks the cheapest
								// trump that still wins. If no higher trump is playable this
								// yields null, which replaces the base advice.
								ret = GetHigherPlayableTrumpCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
							}
						}
                    }
                }
            }
			WriteDebugLog(ret, this.ToString()); /* DEBUG msg */

            return ret;
        }

        #endregion
    }
}
