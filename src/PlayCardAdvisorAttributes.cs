using System;

/// <summary>
/// Only one level per rule class is allowed, so each advisor belongs to exactly one player level.
/// </summary>
[AttributeUsage( AttributeTargets.Class, AllowMultiple = false )]
public class PlayCardAdvisorAttributes : Attribute
{
    /// <summary>
    /// Default constructor with level as parameter
    /// </summary>
    /// <param name="level">The level of this rule</param>
    public PlayCardAdvisorAttributes( ePlayerLevel level )
    {
        _level = level;
    }

    /// <summary>
    /// Gets the level of this rule
    /// </summary>
    public ePlayerLevel Level { get { return _level; } }

    // private store for the level of this rule
    private ePlayerLevel _level;
}
