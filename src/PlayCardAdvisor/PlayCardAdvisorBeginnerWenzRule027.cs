/*
 * Whenever the declarer is not leading, plays the strongest card that beats the current trick. If
 * no card beats it, the result is null rather than the base advice.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
	public class PlayCardAdvisorBeginnerWenzRule027 : PlayCardAdvisorBase
	{
		#region constructor

		public PlayCardAdvisorBeginnerWenzRule027()
			: base(ePlayTyp.Wenz, 10U)
		{
			this.Description = " Spieler + nicht Auspieler + kann stechen => mit höchster Karte stechen";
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
					// Sorting by ascending TrumpValue and taking the last element selects the
					// highest one. For TrumpValues 2, 5 and 9, the 9 card is played.
					ret = GetHigherPlayableCards().OrderBy(c => c.TrumpValue).LastOrDefault();
				}
			}
			WriteDebugLog(ret, this.ToString()); /* DEBUG msg */

			return ret;
		}

		#endregion
	}
}
