/*
 * For a defender facing a trump lead that the opponents are winning with the highest trump, plays
 * the lowest trump-ranked playable card worth under 10. The trick is lost either way, so this
 * limits the points given away.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Intermediate)]
    public class PlayCardAdvisorIntermediateRufspielRule001 : PlayCardAdvisorBase
    {
        #region constructor

        public PlayCardAdvisorIntermediateRufspielRule001()
            : base(ePlayTyp.Rufspiel, 120U)
        {
            this.Description = " Nichtspieler + Trumpf gespielt + gehört nicht uns + höchster Trumpf => nicht schmieren";
        }

		#endregion

		#region methods

		public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
		{
			var ret = base.GetPlayCard(hand, play, player, round);

			if (this.IsPlayer() == false)
			{

				if (IsColorPlayed() == false)
				{
					if (IsRoundBelongToUs() == false)
					{
                        if (IsHighestTrumpCard(round.HighestCard).HasValue && IsHighestTrumpCard(round.HighestCard).Value == true)
						{
							// Cards with CardValue 10 or more are excluded. For values 11, 4 and
							// 0, only the 4 and 0 cards remain and the lower TrumpValue is played.
							// If every card is worth 10 or more, the result is null.
							ret = GetPlayableCards().Where(c => c.CardValue < 10).OrderBy(c => c.TrumpValue).FirstOrDefault();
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
