/// <summary>
/// Read-only pairing of a player with the card they played; Round stores these in play order and
/// hands them out by index.
/// </summary>
public struct PlayCardStruct  {

    readonly IPlayer _player ;
    readonly ICard _card;

    #region Constructors

    public PlayCardStruct(IPlayer player, ICard card ) {
        _player = player;
        _card = card;
    }

    #endregion

    public IPlayer Player
    {
        get
        {
            return _player;
        }
    }
    public ICard Card
    {
        get
        {
            return _card;
        }
    }
}
