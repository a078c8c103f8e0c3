/*
 * A defender facing a trump lead that the opponents are winning with the highest trump checks
 * their own cheapest low-value trump. If that trump is itself the highest trump, it is held back
 * and the lowest trump-ranked playable card is played instead. Otherwise the base advice is kept.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Intermediate)]
    public class PlayCardAdvisorIntermediateRufspielRule002 : PlayCardAdvisorBase
    {
        #region constructor

        public PlayCardAdvisorIntermediateRufspielRule002()
            : base(ePlayTyp.Rufspiel, 130U)
        {
            this.Description = " Nichtspieler + Trumpf gespielt + gehört nicht uns + höchster Trumpf + mein Trumpf wäre höchste => andere Karte nehmen";
        }

		#endregion

		#region methods

		public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
		{
			var ret = base.GetPlayCard(hand, play, player, round);

			// Not being on lead is required, because round.HighestCard is read below.
			if (this.IsFirst() == false)
			{
				if (IsPlayer() == false)
				{
					if (IsColorPlayed() == false)
					{
						if (IsRoundBelongToUs() == false)
						{
							if (IsHighestTrumpCard(round.HighestCard).HasValue && IsHighestTrumpCard(round.HighestCard).Value == true)
							{
								// This takes the weakest trump worth under 10, or null if there is
								// none. A null ends the rule.
								var trump = GetPlayableTrumpCards().Where(c => c.CardValue < 10).OrderBy(c => c.TrumpValue).FirstOrDefault();
								if (trump != null)
								{
									// Calling IsHighestTrumpCard on a card from our own hand asks
									// whether keeping it would leave us the top trump.
									if (IsHighestTrumpCard(trump).HasValue && IsHighestTrumpCard(trump).Value == true)
									{
										// The lowest TrumpValue over all playable cards is played,
										// which may be a colour card rather than the trump being
										// saved.
										ret = GetPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
									}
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
