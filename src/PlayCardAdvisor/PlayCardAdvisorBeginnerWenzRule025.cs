/*
 * For a defender whose side is winning the trick, once the highest bidder has already played into
 * it, adds points with the last non-trump card GetSchmier returns. Otherwise it returns null,
 * because the base result is discarded.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	using System;

	[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
	public class PlayCardAdvisorBeginnerWenzRule025 : PlayCardAdvisorBase
	{
		#region constructor

		public PlayCardAdvisorBeginnerWenzRule025()
			: base(ePlayTyp.Wenz, 70U)
		{
			this.Description = " Nichtspieler + Spieler schon gespielt + gehört uns => schmieren";
			this.PlayTyps.Add(ePlayTyp.Geier);
			this.PlayTyps.Add(ePlayTyp.WenzDu);
			this.PlayTyps.Add(ePlayTyp.GeierDu);
		}

		#endregion

		#region methods

		public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
		{
			base.GetPlayCard(hand, play, player, round);

			// The rule ignores what the base advised, so declarer hands and unmatched cases return
			// null.
			ICard ret = null;

			if (this.IsPlayer()) /* 1. Rule : GetPlayCard -> Player wenn ich ich bin*/
			{
			}
			else
			{
				if (IsRoundBelongToUs()) /* 2. Rule : GetPlayCard -> Stich gehört uns*/
				{
					// The declarer is identified through the play argument's
					// PlayOptions.HighestBetPlayer. Checking that they already played means no
					// later card of theirs can take the trick from us.
					if (round.PlayedPlayers.Contains(play.PlayOptions.HighestBetPlayer)) /* 2. Rule : GetPlayCard -> Spieler schon gespielt*/
					{
						// Trumps are filtered out so only colour points are given. The pick is
						// whichever qualifying card GetSchmier lists last.
						ret = GetSchmier().LastOrDefault(c => play.IsCardTrump(c) == false);
					}
				}
			}
			WriteDebugLog(ret, this.ToString()); /* DEBUG msg */

			return ret;
		}

		#endregion
	}
}
