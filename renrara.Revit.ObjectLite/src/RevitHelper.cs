using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

/// <summary>
/// The <see cref="renrara.Revit.ObjectLite"/> namespace contains helper classes for performing 
/// improved management and model representation for the Revit API
/// </summary>
namespace renrara.Revit.ObjectLite
{
    /// <summary>
    /// Static object helper class that contains code reused across many different pieces
    /// of application code.
    /// </summary>
    public static class RevitHelper
    {
        /// <summary>
        /// Retrieve the assembly directory
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        /// <summary>
        /// If a string is null, then return an empty string instead.
        /// </summary>
        /// <param name="nullStr">String to check for null.</param>
        /// <returns>An empty string if the string is null.</returns>
        public static string ConvertNULLStringToEmpty(string nullStr)
        {
            // Both null and "" yield string.Empty. Any other value, including whitespace, is
            // returned unchanged.
            if (string.IsNullOrEmpty(nullStr))
            {
                return string.Empty;
            }

            return nullStr;
        }
    }
}
