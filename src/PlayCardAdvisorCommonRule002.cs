using System.Linq;

//Beginner:
//        - letzter + gehört nicht uns + kann stechen => mit Schmier oder klein stechen
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorCommonRule002 : PlayCardAdvisorBase
{
    /// <summary>
    /// Wisdom 10, above the "no Schmier" rule, so trumping wins when both apply.
    /// </summary>
    public PlayCardAdvisorCommonRule002()
        : base(ePlayTyp.Rufspiel, 10)
    {
        PlayTyps.Add(ePlayTyp.Sie);
        PlayTyps.Add(ePlayTyp.Solo);
        PlayTyps.Add(ePlayTyp.Wenz);
        PlayTyps.Add(ePlayTyp.Geier);
        PlayTyps.Add(ePlayTyp.SoloDu);
        PlayTyps.Add(ePlayTyp.WenzDu);
        PlayTyps.Add(ePlayTyp.GeierDu);

        Description = "letzter + gehört nicht uns + kann stechen => mit Schmier oder klein stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);
        // Unlike the rule with wisdom 5, position is checked through IsLast instead of
        // GetPosition.
        if (IsLast())
        {
            if (!IsRoundBelongToUs()
                && GetHigherPlayableCards().Any())
            {
                // Takes the last higher trump worth at least 4 points, otherwise the first higher
                // trump, otherwise a higher card of the led colour.
                card = GetHigherPlayableTrumpCards().LastOrDefault(c => c.CardValue >= 4);
                if (card == null)
                {
                    card = GetHigherPlayableTrumpCards().FirstOrDefault() ?? GetHigherPlayableCards().FirstOrDefault();
                }
            }
        }

        WriteDebugLog(card, ToString());
        return card;
    }
}
