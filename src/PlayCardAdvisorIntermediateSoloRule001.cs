using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Solo rule for a defender leading the first trick; priority 85 is passed to the base, whose use
/// of it is not shown here.
/// </summary>
[PlayCardAdvisorAttributes( ePlayerLevel.Intermediate )]
public class PlayCardAdvisorIntermediateSoloRule001 : PlayCardAdvisorBase
{
    public PlayCardAdvisorIntermediateSoloRule001( ) : base( ePlayTyp.Solo, 85 )
    {
        Description = " Nichtspieler + Auspieler  + erste Runde + lange Farbe + Spieler nicht letzter => lange Farbe ausspielen";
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

        // All four conditions must hold: not the declarer, leading, at most one round recorded,
        // and the highest bidder not sitting fourth.
        if ( IsPlayer( ) == false &&
            IsFirst( ) &&
            Play.Rounds.Count( ) <= 1 &&
            GetPosition( Play.PlayOptions.HighestBetPlayer ) != ePlayPosition.fourth )
        {
            // Each colour is filtered from non-trump playable cards only, so trump cards never
            // count toward a long suit.
            List<ICard> hearts = GetPlayableNoneTrumpCards( ).Where( c => c.Color == eCardColor.Herz ).ToList( );
            List<ICard> bells = GetPlayableNoneTrumpCards( ).Where( c => c.Color == eCardColor.Schellen ).ToList( );
            List<ICard> acorns = GetPlayableNoneTrumpCards( ).Where( c => c.Color == eCardColor.Eichel ).ToList( );
            List<ICard> grass = GetPlayableNoneTrumpCards( ).Where( c => c.Color == eCardColor.Grün ).ToList( );

            // if more than 3 playable hearts
            if ( hearts.Count > 3 ) returnValue = hearts.LastOrDefault( );

            // if more than 3 playable bells
            if ( bells.Count > 3 ) returnValue = bells.LastOrDefault( );

            // if more than 3 playable acorns
            if ( acorns.Count > 3 ) returnValue = acorns.LastOrDefault( );

            // if more than 3 playable grass
            if ( grass.Count > 3 ) returnValue = grass.LastOrDefault( );
        }

        WriteDebugLog( returnValue, ToString( ) );

        //return the found or advised card
        return returnValue;
    }
}
