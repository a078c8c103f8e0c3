/*
 * For the declarer on lead who holds no trump, leads an Ass if one is playable, or else the
 * cheapest card the bock check accepts. The base advice stands only when the rule does not apply,
 * because once the no-trump branch is taken ret is overwritten, even with null.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
    public class PlayCardAdvisorBeginnerWenzRule020 : PlayCardAdvisorBase
    {
        #region constructor

        public PlayCardAdvisorBeginnerWenzRule020()
            : base(ePlayTyp.Wenz, 60U)
        {
            this.Description = " Spieler + Ausspieler + Kein Trumpf => Ass oder Bock spielen";
			this.PlayTyps.Add(ePlayTyp.Geier);
			this.PlayTyps.Add(ePlayTyp.WenzDu);
			this.PlayTyps.Add(ePlayTyp.GeierDu);
        }

        #endregion

        #region methods

        public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
        {
            var ret = base.GetPlayCard(hand, play, player, round);

            // Every condition must hold for the advice to change: declarer, leading, and
            // GetTrump() returning zero.
            if (this.IsPlayer())
            {

                // Wer spielt aus
                if (this.IsFirst())
                {
                    //Trumpf da?
                    if (GetTrump() == 0)
                    {
                        // Wenn noch ein Ass da ist
                        ret = GetPlayableCards().FirstOrDefault(c => c.Cardtype == eCardType.Ass);
                        // With no Ass, playable cards are tried in ascending CardValue. For values
                        // 0, 3 and 10 where only the 3 and 10 cards are bocks, the 3 card is led.
                        if (ret == null)
                        {
                            //Bock ausspielen
                            foreach (var card in GetPlayableCards().OrderBy(c => c.CardValue))
                            {
                                if (IsCardBock(card) == true)
                                {
                                    ret = card;
                                    // Stops at the first bock, which is the lowest-valued one. If
                                    // none qualifies ret stays null.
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
