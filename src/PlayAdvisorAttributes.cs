using System;

/// <summary>
///     legt fest, bei welchem Level (Einsteiger, Fortgeschritten, Profi) und welchem PlayTyp
///     die PlayAdvisor-Klasse verwendet wird:
///     z.B. Profi / Geier für den PlayAdvisorProfiGeier-Klasse
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class PlayAdvisorAttributes : Attribute
{
    /// <summary>
    /// Only the level is stored; the play type passed to the constructor is discarded.
    /// </summary>
    private readonly ePlayerLevel _level;

    public PlayAdvisorAttributes(ePlayerLevel level, ePlayTyp playTyp)
    {
        _level = level;
    }

    public ePlayerLevel Level
    {
        get { return _level; }
    }
}
