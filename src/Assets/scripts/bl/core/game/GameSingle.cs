/*
 * Runs the single-player table. CreatePlay builds a new PlaySingle, lets SetDealer choose the
 * dealer and first player, then announces the play. StartPlay waits until the play's options are
 * done. It then gives the turn to the seat after the dealer and either starts the first round or,
 * when nobody bid, deals a fresh play. CreateOtherPlayers fills every empty table seat with a
 * computer player. Players must already be seated before CreatePlay, since SetDealer picks the
 * dealer from Players.
 */
using System;
using System.Linq;
using Assets.scripts.bl.core.game;

namespace Assets.scripts.bl.core.game
{
    /// <summary>
    /// Singleplayer mode
    /// </summary>
    public class GameSingle : GameBase
    {
 		#region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="GameSingle"/> class.
        /// </summary>
        /// <param name="lang">if set to <c>true</c> [lang].</param>
        public GameSingle(bool lang)
            : base(lang)
        { }
		#endregion Construction

        /// <summary>
        /// Creates a new play
        /// </summary>
        /// <param name="replay">if set to <c>true</c> [replay].</param>
        /// <returns></returns>
        public override IPlay CreatePlay(bool replay)
        {
            _CurPlay = new PlaySingle(this, replay);
            // With replay true the current Dealer is kept. Otherwise the dealer is chosen at
            // random the first time and moves one seat on after that. The seat after the dealer
            // becomes CurPlayer, and a switch event is raised.
            SetDealer(true, replay);            
            // The event is raised last, so handlers already see the new play, dealer and current
            // player.
            RaiseNewPlayEvent(CurPlay);            
            return CurPlay;
        }

        /// <summary>
        ///  Starts the play
        /// </summary>
        public override void StartPlay()
        {
            // Calling this before the options are finished does nothing.
            if (CurPlay.OptionsDone())
            {
                SetCurPlayer(NextPlayer(Dealer));

                // No highest bidder means nobody took the game, so CreatePlay(false) redeals with
                // the dealer moved on by one seat.
                if (CurPlay.PlayOptions.HighestBetPlayer != null)
                    CurPlay.CreateNewRound();
                else
                    CreatePlay(false);
            }
        }

        /// <summary>
        /// Creates the other players.
        /// </summary>
        /// <param name="level">The level.</param>
        public override void CreateOtherPlayers(ePlayerLevel level)
        {
            // The base implementation is empty, so all seat filling happens below.
            base.CreateOtherPlayers(level);

            // Each seat is checked on its own, so a seat already taken by a human is left alone.
            if(Players.Count(p => p.Position == eTablePosition.player) == 0)
            {
                PlayerComputer p;
                // AddPlayer refuses a name that is already at the table (compared ignoring case),
                // so new computer players are made until one is accepted.
                do
                {
                    p = new PlayerComputer(level);                
                    p.Position = eTablePosition.player;
                }while(!AddPlayer(p));            
            }

            if (Players.Count(p => p.Position == eTablePosition.left) == 0)
            {
                PlayerComputer p;
                do
                {
                    p = new PlayerComputer(level);                                
                    p.Position = eTablePosition.left;
                } while (!AddPlayer(p));            
            }

            if (Players.Count(p => p.Position == eTablePosition.top) == 0)
            {                    
                PlayerComputer p;
                do
                {
                    p = new PlayerComputer(level);                                
                    p.Position = eTablePosition.top;
                } while (!AddPlayer(p));
            }

            if (Players.Count(p => p.Position == eTablePosition.right) == 0)
            {                                    
                PlayerComputer p;
                do
                {
                    p = new PlayerComputer(level);                                
                    p.Position = eTablePosition.right;
                } while (!AddPlayer(p));
            }
        }        
    }
}
