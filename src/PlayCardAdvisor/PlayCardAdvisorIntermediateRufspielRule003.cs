/*
 * When the declarer leads, holds no trump, and GetSchmier contains no Ass, leads the
 * highest-valued playable bock. If none is available the result is null. Otherwise the base advice
 * stands.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	using System;

	[PlayCardAdvisorAttributes(ePlayerLevel.Intermediate)]
	public class PlayCardAdvisorIntermediateRufspielRule003 : PlayCardAdvisorBase
	{
		#region constructor

		public PlayCardAdvisorIntermediateRufspielRule003()
			: base(ePlayTyp.Rufspiel, 50U)
		{
			this.Description = " Ausspieler + Spieler + kein Trumpf mehr + keine Ass => Bock spielen";
		}

		#endregion

		#region methods

		public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
		{
			var ret = base.GetPlayCard(hand, play, player, round);

			// Wer spielt aus
			if (this.IsFirst())
			{
				if (IsPlayer())
				{

					// Both tests must hold: GetTrump() returns zero, and no card GetSchmier
					// returns is an Ass. Then the bock with the highest CardValue is chosen.
					if (GetTrump() == 0)
					{
						// Wenn kein Ass mehr da ist
						if (GetSchmier().Count(c => c.Cardtype == eCardType.Ass) == 0)
						{
							//Best Bock ausspielen
							ret = GetPlayableBocks().OrderBy(c => c.CardValue).LastOrDefault();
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
