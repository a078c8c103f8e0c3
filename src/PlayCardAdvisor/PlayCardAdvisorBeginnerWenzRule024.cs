/*
 * When the declarer is not leading and no playable card beats the trick, plays the first card
 * GetNonSchmier offers, so no points are thrown away. In all other cases the base advice is kept.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
	public class PlayCardAdvisorBeginnerWenzRule024 : PlayCardAdvisorBase
	{
		#region constructor

		public PlayCardAdvisorBeginnerWenzRule024()
			: base(ePlayTyp.Wenz, 30U)
		{
			this.Description = " Spieler + nicht Auspieler + kann nicht stechen => keine Schmier rein";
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
					//Kann nicht mehr drüber stechen
					if (GetHigherPlayableCards().Count == 0)
					{
						// With an empty GetNonSchmier this gives null, which replaces the base
						// advice.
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
