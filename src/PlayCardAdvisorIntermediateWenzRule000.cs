using System.Linq;

[PlayCardAdvisorAttributes( ePlayerLevel.Intermediate )]
public class PlayCardAdvisorIntermediateWenzRule000 : PlayCardAdvisorBase
{
    public PlayCardAdvisorIntermediateWenzRule000( ) : base( ePlayTyp.Wenz, 25 )
    {
        Description = " Auspieler  + Nichtspieler => blanke Farbe falls erste mal";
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

        if ( IsFirst( ) && IsPlayer( ) == false )
        {
            // Colours are tried in fixed order Eichel, Grün, Herz, Schellen; the first that yields
            // a card wins, and null results if none does.
            returnValue = GetCard( eCardColor.Eichel, hand, play ) ??
                          GetCard( eCardColor.Grün, hand, play ) ??
                          GetCard( eCardColor.Herz, hand, play ) ??
                          GetCard( eCardColor.Schellen, hand, play );
        }
        WriteDebugLog( returnValue, ToString( ) );

        //return the found or advised card
        return returnValue;
    }

    private ICard GetCard( eCardColor color, IHand hand, IPlay play )
    {
        ICard returnValue = null;
        // A colour qualifies only when exactly one card of it is counted, it is not trump, and it
        // has not been led before.
        if ( hand.GetAmountColor( color, true, false ) == 1 &&
            play.TrumpColor != color &&
            IsColorPlayedFirstTime( color ) )
        {
            returnValue = GetPlayableNoneTrumpCards( ).Where( c => c.Color == color ).FirstOrDefault( );
        }
        return returnValue;
    }
}
