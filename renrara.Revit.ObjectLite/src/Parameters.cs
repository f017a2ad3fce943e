/*
 * Keeps a list of ParameterData and adds a string indexer that finds the first entry whose
 * RevitParameterName matches the name exactly, including case.
 */
using System.Collections.Generic;

namespace renrara.Revit.ObjectLite
{
    public class Parameters : List<ParameterData>
    {
        #region Construction
        public Parameters()
        {
        }
        #endregion
        #region Properties
        public ParameterData this[string name]
        {
            get
            {
                // Returns null for an empty list, a null or empty name, or no match.
                if (this == null || this.Count == 0)
                    return null;

                if (string.IsNullOrEmpty(name))
                    return null;

                int n = FindIndex(match => match.RevitParameterName == name);

                if (n > -1)
                {
                    return this[n];
                }
                return null;
            }

            // Replaces only the first matching entry. With no match or an empty name the
            // assignment is ignored, and nothing is added.
            set
            {
                if (string.IsNullOrEmpty(name))
                    return;

                int n = FindIndex(match => match.RevitParameterName == name);

                if (n > -1)
                {
                    this[n] = value;
                }
            }

        }

       #endregion    

    }
}
