using Assets.scripts.bl.core.game;
using UnityEngine;

namespace Assets.scripts.bl.core
{
    /// <summary>
    /// Client side of a LAN game: creates only client plays, with no dealer choice and no other
    /// players created here.
    /// </summary>
    public class GameLanClient : GameBase
    {
		#region Properties
        /// <summary>
        /// Gets the type of the server.
        /// </summary>
        /// <value>
        /// The type of the server.
        /// </value>
        public override eServerTyp ServerTyp
        {
            get { return eServerTyp.client; }
        }
		#endregion Properties

		#region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="GameLanClient"/> class.
        /// </summary>
        /// <param name="lang">if set to <c>true</c> [lang].</param>
        public GameLanClient(bool lang)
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
            // No dealer is set here, unlike the server and single games.
            _CurPlay = new PlayLanClient(this);
            RaiseNewPlayEvent(CurPlay);
            return CurPlay;
        }

        /// <summary>
        ///  Starts the play
        /// </summary>
        public override void StartPlay()
        {
        }
    }
}
