using UnityEngine;

/// <summary>
/// Holds the kind of a square and the kind of obstacle on it.
/// </summary>
public class SquareBlocks
{
    #region VARIABLES
    /// <summary>
    /// Vrsta kvadrata
    /// </summary>
    public SquareTypes block;
    /// <summary>
    /// Vrsta prepreke
    /// </summary>
    public SquareTypes obstacle;
    #endregion

}
