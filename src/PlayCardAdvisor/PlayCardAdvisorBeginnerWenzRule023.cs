using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
    public class PlayCardAdvisorBeginnerWenzRule023 : PlayCardAdvisorBase
    {
        #region constructor

        public PlayCardAdvisorBeginnerWenzRule023()
            : base(ePlayTyp.Wenz, 70U)
        {
            this.Description = " Nichtspieler + Trumpf gespielt + ist höchste Trumpf + gehört Gegner + habe keinen Trumpf => keine Augen rein";
			this.PlayTyps.Add(ePlayTyp.Geier);
			this.PlayTyps.Add(ePlayTyp.WenzDu);
			this.PlayTyps.Add(ePlayTyp.GeierDu);
        }

        #endregion

        #region methods

        /// <summary>
        /// Non-player hint for a trump trick that the other side is winning while this hand holds
        /// no trump: give no points.
        /// </summary>
        public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
        {
            base.GetPlayCard(hand, play, player, round);

            ICard ret = null;
	
			if (this.IsPlayer()) /* 1. Rule : GetPlayCard -> Player wenn ich ich bin*/
			{
			}
			else
			{
				if (IsColorPlayed() == false) /* 2. Rule : GetPlayCard -> Trumpf gespielt*/
				{
					if (IsRoundBelongToUs() == false) /* 2. Rule : GetPlayCard -> Stich  gehört nicht uns*/
					{
						if (this.GetTrump() == 0) /* 2. Rule : GetPlayCard -> habe keinen Trumpf*/
						{
							// A null result also fails this test, because a nullable compared with
							// true is false. The rule fires only when the winning card is known
							// to be the highest trump.
							if (IsHighestTrumpCard(round.HighestCard) == true) /* 2. Rule : GetPlayCard -> ist höchste Trumpf */
							{
								// Null when no non-schmier card is left.
								ret = GetNonSchmier().FirstOrDefault();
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
