/*
 * Defines the four chart quality settings as named values, each pairing a LiveCharts Geared
 * Quality with display text, and turns that text back into a setting. ChartResolutions builds a
 * new struct on every property access. That is harmless because ChartResolution compares by value
 * on both fields.
 */
using System;
using System.Collections.Generic;
using LiveCharts.Geared;

namespace ExpoMRF4Utility
{
  public class ChartResolutions : SyriroUtilities.ValueEnumerator<ChartResolution, ChartResolutions>
  {
    public static ChartResolution Low => new ChartResolution(Quality.Low, "Low");
    public static ChartResolution Medium => new ChartResolution(Quality.Medium, "Medium");
    public static ChartResolution High => new ChartResolution(Quality.High, "High");
    public static ChartResolution Highest => new ChartResolution(Quality.Highest, "Highest");

    /// <summary>
    /// Matches text exactly and case-sensitively against each value listed by the base class's
    /// AllProperties. Unmatched text, such as "low", throws rather than falling back to a default.
    /// </summary>
    public static ChartResolution Parse(string text)
    {
      foreach (var property in AllProperties())
      {
        if (text == property.TextEquivalent) return property;
      }

      throw new Exception("ChartResolution Parsing: unknown text: " + text + ".");
    }
  }

  public struct ChartResolution
  {
    public Quality Quality;
    public string TextEquivalent;

    internal ChartResolution(Quality quality, string textEquivalent)
    {
      Quality = quality;
      TextEquivalent = textEquivalent;
    }

    #region Static Methods: Operator Overloads

    public static bool operator ==(ChartResolution lhs, ChartResolution rhs) => lhs.Equals(rhs);
    public static bool operator !=(ChartResolution lhs, ChartResolution rhs) => !lhs.Equals(rhs);

    #endregion Static Methods

    #region Public Methods: Override


    public override bool Equals(object obj)
    {
      if (obj is ChartResolution chartResolution)
      {
        if (Quality == chartResolution.Quality && TextEquivalent == chartResolution.TextEquivalent) return true;
      }

      return false;
    }

    /// <summary>
    /// Mixes the same two fields that Equals compares, so resolutions that are equal also hash
    /// equal.
    /// </summary>
    public override int GetHashCode()
    {
      var hashCode = 2112483420;
      hashCode = hashCode * -1521134295 + Quality.GetHashCode();
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TextEquivalent);
      return hashCode;
    }

    #endregion Public Methods: Override
  }
}
