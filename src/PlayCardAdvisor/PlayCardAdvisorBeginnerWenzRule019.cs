/*
 * For a defender, when trump was led and the check reports that no more trump is out, discards the
 * first card that GetNonSchmier returns. The base result is ignored, so in every other case this
 * rule returns null.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
	public class PlayCardAdvisorBeginnerWenzRule019 : PlayCardAdvisorBase
	{
		#region constructor

		public PlayCardAdvisorBeginnerWenzRule019()
			: base(ePlayTyp.Wenz, 70U)
		{
			this.Description = " Nichtspieler + Trumpf gespielt + keiner hat mehr Trumpf => keine Augen rein";
			this.PlayTyps.Add(ePlayTyp.Geier);
			this.PlayTyps.Add(ePlayTyp.WenzDu);
			this.PlayTyps.Add(ePlayTyp.GeierDu);
		}

		#endregion

		#region methods

		public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
		{
			base.GetPlayCard(hand, play, player, round);

			// Starting from null rather than the base result means the declarer and every
			// unmatched case get null, not the base advice.
			ICard ret = null;

			if (this.IsPlayer()) /* 1. Rule : GetPlayCard -> Player wenn ich ich bin*/
			{
			}
			else
			{

				if (this.IsColorPlayed() == false) /* 2. Rule : GetPlayCard -> Trumpf gespielt*/
				{

					if (this.IsNoMoreTrump())
					{
						// If GetNonSchmier is empty, FirstOrDefault gives null.
						ret = GetNonSchmier().FirstOrDefault();
					}
				}
			}
			WriteDebugLog(ret, this.ToString()); /* DEBUG msg */

			return ret;
		}

		#endregion
	}
}
