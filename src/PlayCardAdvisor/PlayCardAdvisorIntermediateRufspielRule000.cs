/*
 * In a Rufspiel, a defender facing a trump lead looks for a known partner who has not played yet,
 * still holds trump, and can beat a card that is not the top trump. If the defender cannot beat it
 * themselves, they add points with the last card GetSchmier returns.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Intermediate)]
    public class PlayCardAdvisorIntermediateRufspielRule000 : PlayCardAdvisorBase
    {
        #region constructor

        public PlayCardAdvisorIntermediateRufspielRule000()
            : base(ePlayTyp.Rufspiel, 120U)
        {
            this.Description = " Nichtspieler + Partner bekannt + Trumpf gespielt + Partner noch nicht gespielt + kann nicht stechen + nicht höchste Karte + Partner hat noch Trumpf + Partner kann stechen => schmieren";
        }

		#endregion

		#region methods

		public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
		{
			// A null from any nullable check fails its test and the rule does not fire.

			var ret = base.GetPlayCard(hand, play, player, round);

			if (IsPlayer() == false)
			{
				var partner = GetPartnerForRufspiel();
				if (partner != null)
				{
					if (IsColorPlayed() == false)
					{
						// Each nullable check is called twice, once for HasValue and once for
						// Value. The test passes only on a definite false.
						if (HasPartnerPlayed().HasValue && HasPartnerPlayed().Value == false)
						{
							if (IsHighestTrumpCard(round.HighestCard).HasValue && IsHighestTrumpCard(round.HighestCard).Value == false)
							{
								if (HasPartnerTrump().HasValue && HasPartnerTrump().Value == true)
								{
									// Smearing happens only when the defender cannot win the
									// trick, so the points go to the partner's expected overtrump.
									if (!GetHigherPlayableCards().Any())
									{
										// No trump filter is applied here, so the chosen card may
										// be a trump. An empty list gives null.
										ret = GetSchmier().LastOrDefault();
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
