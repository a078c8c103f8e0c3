using System;
using System.Linq;

[PlayCardAdvisorAttributes( ePlayerLevel.Intermediate )]
public class PlayCardAdvisorIntermediateSoloRule000 : PlayCardAdvisorBase
{
    public PlayCardAdvisorIntermediateSoloRule000( ) : base( ePlayTyp.Solo, 85 )
    {
        Description = " Auspieler  + Spieler + 7 oder 8 Karten + Haxen kleiner 4 + Schmier selber => kleinen Trumpf ";
    }

    /// <summary>
    /// returns the found and selected Card
    /// </summary>
    /// <param name="hand">The hand where to found the card</param>
    /// <param name="play">The play which is played</param>
    /// <param name="player">The player which is processed</param>
    /// <param name="round">The round which is played</param>
    /// <returns>The card which was found</returns>
    public override ICard GetPlayCard( IHand hand, IPlay play, IPlayer player, IRound round )
    {
        ICard returnValue = base.GetPlayCard( hand, play, player, round );

        // Declarer leading with seven or more cards, at most three Ober or Unter, and at least one
        // trump Ass or Zehner held.
        if ( IsFirst( ) && IsPlayer( ) &&
            hand.GetCards( ).Count( ) >= 7 &&
            hand.GetCards( c => c.Cardtype == eCardType.Ober || c.Cardtype == eCardType.Unter ).Count( ) <= 3 &&
            hand.GetCards( c => ( c.Cardtype == eCardType.Ass || c.Cardtype == eCardType.Zehner ) && Play.IsCardTrump( c ) ).Any( ) )
        {
            // Takes the first playable trump with CardValue under 10 in hand order, not sorted;
            // null if there is none, replacing the base card.
            returnValue = GetPlayableTrumpCards( ).Where( c => c.CardValue < 10 ).FirstOrDefault( );
        }
        WriteDebugLog( returnValue, ToString( ) );

        //return the found or advised card
        return returnValue;
    }
}
