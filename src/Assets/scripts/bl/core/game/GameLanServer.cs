namespace Assets.scripts.bl.core.game
{
    /// <summary>
    /// Lan game server
    /// </summary>
    public class GameLanServer : GameSingle
    {
 		#region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="GameLanServer"/> class.
        /// </summary>
        /// <param name="lang">if set to <c>true</c> [lang].</param>
        public GameLanServer(bool lang)
            : base(lang)
        { }
		#endregion Construction

        /// <summary>
        /// Gets the type of the server.
        /// </summary>
        /// <value>
        /// The type of the server.
        /// </value>
        public override eServerTyp ServerTyp
        {
            get { return eServerTyp.server; }
        }
   
        /// <summary>
        /// Creates a new play
        /// </summary>
        /// <param name="replay">if set to <c>true</c> [replay].</param>
        /// <returns></returns>
        public override IPlay CreatePlay(bool replay)
        {
            // The server chooses the dealer and raises the switch event before announcing the new
            // play.
            _CurPlay = new PlayLanServer(this);
            SetDealer(true, replay);
            RaiseNewPlayEvent(CurPlay);
            return CurPlay;
        }

        /// <summary>
        /// Creates the other players.
        /// </summary>
        /// <param name="level">The level.</param>
        public override void CreateOtherPlayers(ePlayerLevel level)
        {
        }
    }
}
