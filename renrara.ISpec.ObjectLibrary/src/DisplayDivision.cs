/*
 * Division with a child list for building a display tree; each instance starts with an empty
 * SubDivision list.
 */
using System;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public sealed class DisplayDivision : Division
  {
    public DisplayDivision()
    {
      SubDivision = new List<DisplayDivision>();
    }

    /// <summary>
    /// Copies five fields from the source Division; ParentDivision is not copied and stays null.
    /// </summary>
    public DisplayDivision(Division division)
      : this()
    {
      DivisionID = division.DivisionID;
      DivisionName = division.DivisionName;
      ParentDivisionID = division.ParentDivisionID;
      NumberCategories = division.NumberCategories;
      IsActive = division.IsActive;
    }

    public List<DisplayDivision> SubDivision { get; set; }
  }
}
