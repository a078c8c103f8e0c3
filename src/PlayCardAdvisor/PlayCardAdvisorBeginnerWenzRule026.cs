/*
 * When the declarer is not leading, a suit was led and they are void in it, trumps with the first
 * trump GetHigherPlayableTrumpCards returns. Otherwise the base advice is kept.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
	public class PlayCardAdvisorBeginnerWenzRule026 : PlayCardAdvisorBase
	{
		#region constructor

		public PlayCardAdvisorBeginnerWenzRule026()
			: base(ePlayTyp.Wenz, 30U)
		{
			this.Description = " Spieler + nicht Auspieler + Farbe gespielt + bin frei => stechen";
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
				if (this.IsFirst() == false)
				{
					if (IsColorPlayed())
					{
						if (IsPlayerColorFree())
						{
							// No ordering is applied, so the trump depends on the list's own
							// order. A related rule sorts by TrumpValue instead. An empty list
							// gives null.
							ret = GetHigherPlayableTrumpCards().FirstOrDefault();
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
