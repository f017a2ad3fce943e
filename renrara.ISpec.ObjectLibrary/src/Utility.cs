using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace renrara.ISpec.ObjectLibrary
{
  static class Utility
  {
    internal static CultureInfo defaultCulture = new CultureInfo("en-US");

    public static bool HasColumn(this IDataRecord dr, string columnName)
    {
      for (int i = 0; i < dr.FieldCount; i++)
      {
        if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
          return true;
      }
      return false;
    }

    public static bool HasColumn(this IDataReader dr, string columnName)
    {
      for (int i = 0; i < dr.FieldCount; i++)
      {
        if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
          return true;
      }
      return false;
    }

    internal static T ConvertNull<T>(object value, T replacement)
    {
      if (value == null || value == DBNull.Value)
        return replacement;
      else
        return (T)Convert.ChangeType(value, typeof(T), defaultCulture);
    }

    internal static void CopyProperties(object source, object destination)
    {
      //Both source and destination object cannot be null
      if (source == null || destination == null)
        throw new Exception("Source or/and Destination Objects are null");

      //Get the type of destination object so as to use reflection
      Type typeDest = destination.GetType();

      //Collect all the valid properties to be copied
      foreach (PropertyInfo srcProp in source.GetType().GetProperties())
      {
        if (!srcProp.CanRead)
          continue;

        //Collect the current property of destination
        PropertyInfo targetProperty = typeDest.GetProperty(srcProp.Name);

        //Validate property
        //Property should be writable, not privately set, non static and assignable
        if (targetProperty != null
        && targetProperty.CanWrite
        && (targetProperty.GetSetMethod(true) == null || !(targetProperty.GetSetMethod(true).IsPrivate))
        && (targetProperty.GetSetMethod(true).Attributes & MethodAttributes.Static) == 0
        && targetProperty.PropertyType.IsAssignableFrom(srcProp.PropertyType))
        {
          //Copy the value of the property
          targetProperty.SetValue(destination, srcProp.GetValue(source, null), null);
        }
      }
    }

  }

}
