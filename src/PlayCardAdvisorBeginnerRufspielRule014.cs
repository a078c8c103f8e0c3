/*
 * Beginner Rufspiel card rule: when trump was led, the trick is ours, the highest card is an Unter
 * or Ober and this player is not last, it plays a cheap trump.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule014 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule014()
        : base(ePlayTyp.Rufspiel, 60)
    {
        Description = "Trumpf gespielt + Stich gehört dem Partner + höchste Karte ist U oder O + nicht letzter => kleinen Trumpf (keine Schmier) ";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);

        // The highest card is read through the base Round property here, not the round parameter.
        if (!IsColorPlayed() && IsRoundBelongToUs() && (Round.HighestCard.Cardtype == eCardType.Unter || Round.HighestCard.Cardtype == eCardType.Ober) && !IsLast())
        {
            // Takes the first trump worth under 10 in the order given, or null if every trump is
            // worth 10 or more.
            result = GetPlayableTrumpCards().Where(c => c.CardValue < 10).FirstOrDefault();
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
