/*
 * When IsPlayerSelf is true, the player is on lead, Play.Rounds holds at least three rounds, they
 * hold trump, their partner is known to hold trump, and that partner has led a non-trump card in
 * any earlier round, the rule leads the first playable non-trump card. Otherwise the base advice
 * is returned.
 */
using System.Linq;

namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Intermediate)]
	public class PlayCardAdvisorIntermediateRufspielRule006 : PlayCardAdvisorBase
	{
		#region constructor

		public PlayCardAdvisorIntermediateRufspielRule006()
			: base(ePlayTyp.Rufspiel, 90U)
		{
			this.Description = " Färbeln Spieler";
		}

		#endregion

		#region methods

		public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
		{
			var ret = base.GetPlayCard(hand, play, player, round);

			// The empty branch means a false IsPlayerSelf leaves the base result untouched.
			if (!IsPlayerSelf()) // Der Spieler ist der einzige der trumpfen kann. 
			{
			}
			else
			{
                if (this.IsFirst()) // Wer spielt aus
                {
                    if (Play.Rounds.Count >= 3) //Wir sind schon in den letzten 5 Stichen
                    {
                        if (GetTrump() > 0)
                        {
                            // Comparing the nullable result with true makes null fail, so an
                            // unknown partner trump status ends the rule.
                            if (HasPartnerTrump() == true)
                            {
                                var partner = GetPartnerForRufspiel();
                                if (partner != null)
                                {
                                    //Wurde schon mal eine Nichttrumpf ausgespielt?
                                    bool anyNonTrump = false;
                                    // Each round with a first card is checked to see whether the
                                    // partner led it, shown by PlayedPlayers[0], with a non-trump.
                                    // The scan stops at the first hit, and rounds without a first
                                    // card are skipped.
                                    foreach (var r in Play.Rounds)
                                    {
                                        if (r.FirstCard != null)
                                        {
                                            if (r.PlayedPlayers[0] == partner)
                                            {
                                                if (Play.IsCardTrump(r.FirstCard) == false)
                                                {
                                                    anyNonTrump = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // If the partner never led a non-trump, or no playable
                                    // non-trump exists, the advice is the base result or null
                                    // respectively.
                                    if (anyNonTrump == true)
                                    {
                                        ret = GetPlayableNoneTrumpCards().FirstOrDefault();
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
