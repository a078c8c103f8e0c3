/*
 * For the declarer on lead when no other player still holds trump, leads a non-trump Ass, or else
 * the lowest-valued non-trump bock. The choice draws only on non-trump cards, so trumps are kept,
 * and it can end in null, which replaces the base advice.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
    public class PlayCardAdvisorBeginnerWenzRule021 : PlayCardAdvisorBase
    {
        #region constructor

        public PlayCardAdvisorBeginnerWenzRule021()
            : base(ePlayTyp.Wenz, 60U)
        {
            this.Description = " Spieler + Ausspieler + Kein Trumpf mehr da => Ass oder Bock spielen";
			this.PlayTyps.Add(ePlayTyp.Geier);
			this.PlayTyps.Add(ePlayTyp.WenzDu);
			this.PlayTyps.Add(ePlayTyp.GeierDu);
        }

        #endregion

        #region methods

        public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
        {
            var ret = base.GetPlayCard(hand, play, player, round);

            if (this.IsPlayer())
            {
                // Wer spielt aus
                if (this.IsFirst())
                {
                    //Trumpf da? 
                    if (HasOthersTrump() == false)
                    {
                        // Wenn noch ein Ass da ist
                        ret = GetPlayableNoneTrumpCards().FirstOrDefault(c => c.Cardtype == eCardType.Ass);
                        // Unlike the rule that tests the declarer's own trump count, this branch
                        // depends on HasOthersTrump and looks only at playable non-trump cards. An
                        // empty set or a set without an Ass leaves ret null before the bock
                        // search.
                        if (ret == null)
                        {
                            //Bock ausspielen
                            foreach (var card in GetPlayableNoneTrumpCards().OrderBy(c => c.CardValue))
                            {
                                if (IsCardBock(card) == true)
                                {
                                    ret = card;
                                    break;
                                }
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
