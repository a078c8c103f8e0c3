using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
	public class PlayCardAdvisorBeginnerWenzRule022 : PlayCardAdvisorBase
	{
		#region constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public PlayCardAdvisorBeginnerWenzRule022()
			: base(ePlayTyp.Wenz, 50U)
		{
			this.Description = " Nichtspieler + kein Ausspieler + Farbe gespielt + erste mal gespielt  + Ass gespielt +  gehört uns => Schmier (keine Ass) ";
			this.PlayTyps.Add(ePlayTyp.Geier);
			this.PlayTyps.Add(ePlayTyp.WenzDu);
			this.PlayTyps.Add(ePlayTyp.GeierDu);
		}

		#endregion

		#region methods

		public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
		{
			// The base result is kept, so it is returned unchanged whenever one of the conditions
			// below fails.
			var ret = base.GetPlayCard(hand, play, player, round);

			if (this.IsPlayer()) /* 1. Rule : GetPlayCard -> Player wenn ich ich bin*/
			{
			}
			else
			{

				if (this.IsFirst() == false) /* 2. Rule : GetPlayCard -> ich bin nicht Ausspieler*/
				{

					if (IsColorPlayed()) /* 2. Rule : GetPlayCard -> Farbe gespielt*/
					{
						if (IsColorPlayedFirstTime()) /* 2. Rule : GetPlayCard -> erste mal gespielt*/
						{

							// Fires only when the card currently winning the trick is an ace, in a
							// colour led for the first time.
							if (round.HighestCard.Cardtype == eCardType.Ass) /* 2. Rule : GetPlayCard -> Ass gespielt*/
							{

                                if (this.IsRoundBelongToUs()) /* 2. Rule : GetPlayCard -> Stich gehört uns*/
								{

									// Takes the last card in GetSchmier() order, skipping aces and
									// trumps. If only those remain, ret becomes null, which
									// overrides the base result.
									ret = GetSchmier().LastOrDefault(c => c.Cardtype != eCardType.Ass && Play.IsCardTrump(c) == false);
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
