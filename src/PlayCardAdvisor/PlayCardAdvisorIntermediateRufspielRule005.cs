/*
 * For the declarer on lead, as long as IsPlayerSelf is false and Play.Rounds holds at least three
 * rounds, the rule applies if they have one to three trumps, lack at least one of the colours
 * Eichel, Grün and Schellen, and the colour-history tests pass. It then leads the Ass of the
 * called colour from the hand, or else the first playable non-trump card. Any unmet condition
 * leaves the base advice.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	using System;

	[PlayCardAdvisorAttributes(ePlayerLevel.Intermediate)]
	public class PlayCardAdvisorIntermediateRufspielRule005 : PlayCardAdvisorBase
	{
		#region constructor

		public PlayCardAdvisorIntermediateRufspielRule005()
			: base(ePlayTyp.Rufspiel, 90U)
		{
			this.Description = " Färbeln Mitspieler";
		}

		#endregion

		#region methods

		public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
		{
			var ret = base.GetPlayCard(hand, play, player, round);

            // When IsPlayerSelf is true this branch is empty and the base advice is returned
            // unchanged.
            if (this.IsPlayerSelf()) // Der Spieler ist der einzige der trumpfen kann. 
			{
			}
			else
			{
				if (IsPlayer() == true) // Der Spieler ist der einzige der trumpfen kann. 
				{
					if (this.IsFirst()) // Wer spielt aus
					{
						if (Play.Rounds.Count >= 3) //Wir sind schon in den letzten 5 Stichen
						{
							// Together with the next test, this requires a trump count from 1 to
							// 3.
							if (GetTrump() > 0)
							{
								if (GetTrump() <= 3)
								{

                                    // These count playable non-trump cards per colour. A zero
                                    // means that colour is missing from the playable set.
                                    int eich = GetPlayableNoneTrumpCards().Count(c => c.Color == eCardColor.Eichel);
                                    int grun = GetPlayableNoneTrumpCards().Count(c => c.Color == eCardColor.Grün);
                                    int schel = GetPlayableNoneTrumpCards().Count(c => c.Color == eCardColor.Schellen);

									if (schel <= 0 || eich <= 0 || grun <= 0)
									{
										// Each flag negates IsColorPlayedFirstTime for its colour.
										// Schellen, Eichel and Grün are each set independently.
										bool isAllePlayedE = !IsColorPlayedFirstTime(eCardColor.Eichel);
										bool isAllePlayedG = !IsColorPlayedFirstTime(eCardColor.Grün);
										bool isAllePlayedS = !IsColorPlayedFirstTime(eCardColor.Schellen);

										// These three tests pass only when at most one of the
										// three flags is true. With Schellen and Eichel both true,
										// the chain stops here.
										if (isAllePlayedS != true || isAllePlayedE != true)
										{
											if (isAllePlayedS != true || isAllePlayedG != true)
											{
												if (isAllePlayedE != true || isAllePlayedG != true)
												{
													// A true flag for one colour also requires one of
													// the other two colours to have a count of zero. For
													// example, Schellen true with eich 2, grun 0 and
													// schel 1 passes. With eich 2 and grun 1, the rule
													// stops.
													if (isAllePlayedS != true || eich <= 0 || grun <= 0)
													{
														if (isAllePlayedE != true || grun <= 0 || schel <= 0)
														{
															if (isAllePlayedG != true || eich <= 0 || schel <= 0)
															{
																// The hand is asked for the Ass of play.RufColor. If
																// it is not held, the first playable non-trump card
																// is used, which is null when every playable card is
																// trump.
																ret = hand.GetCard(eCardType.Ass, play.RufColor);
																if (ret == null)
																{
																	ret = GetPlayableNoneTrumpCards().FirstOrDefault();
																}
															}
														}
													}
												}
											}
										}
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
