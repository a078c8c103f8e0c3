/*
 * A defender in third position, during the first trick of a trump lead, plays a low trump worth
 * under 10 if three things hold: the declarer has not played yet, the trick is not currently held
 * by whoever led it, and such a trump exists. It returns null if no such trump exists.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Intermediate)]
	public class PlayCardAdvisorIntermediateRufspielRule004 : PlayCardAdvisorBase
	{
		#region constructor

		public PlayCardAdvisorIntermediateRufspielRule004()
			: base(ePlayTyp.Rufspiel, 50U)
		{
			this.Description = " Nichtspieler + dritte Position + Trumpf gespielt + erste Runde + Spieler ist nicht Ausspieler + Spieler hat noch nicht + gehört nicht dem Ausspieler => kleinen Trumpf (keine Schmier)";
		}

		#endregion

		#region methods

		public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
		{
			var ret = base.GetPlayCard(hand, play, player, round);

			if (this.IsPlayer() == false)
			{

				if (this.IsThird())
				{
					if (IsColorPlayed() == false)
					{
						// Play.Rounds.Count of 1 limits the rule to the first trick.
						if (Play.Rounds.Count == 1)
						{
							if (IsPlayerPlayed() == false)
							{
								// PlayedPlayers[0] is the player who led this trick. The rule
								// fires only when someone else is currently winning it.
								if (this.Round.CurrentWinner != this.Round.PlayedPlayers[0])
								{
									// The first matching trump in list order is taken, not the
									// lowest-ranked one.
									ret = GetPlayableTrumpCards().Where(c => c.CardValue < 10).FirstOrDefault();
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
