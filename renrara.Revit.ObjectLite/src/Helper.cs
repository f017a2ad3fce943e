/*
 * Reflection and data-reader helpers: copying matching properties between objects, checking and
 * listing the column names of a data record, null-to-default conversion, and a recursive
 * structural equality test. Compare and CompareLists call each other. Compare settles nulls,
 * compares simple values with Equals, hands collections to CompareLists, and otherwise walks
 * public properties. CompareLists pairs elements by position and sends complex ones back to
 * Compare. IsSimple, IsTypeACollection, IsPropertyACollection and GetCollectionType choose each
 * branch, and no state is shared between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    public static class Helper
    {

        /// <summary>
        /// Copies each readable source property to the destination property of the same name,
        /// skipping it when the target is missing, read-only, privately or statically set, or of a
        /// type that cannot hold the source type.
        /// </summary>
        internal static void CopyProperties(object source, object destination)
        {
            if (source == null || destination == null)
                throw new Exception("Source or/and Destination Objects are null");
            // Iterate the Properties of the source instance and  
            // populate them from their destination counterparts  
            Type t = destination.GetType();
            foreach (var srcProp in source.GetType().GetProperties())
            {
                if (!srcProp.CanRead)
                    continue;
                PropertyInfo targetProperty = t.GetProperty(srcProp.Name);
                if (targetProperty == null)
                    continue;
                if (!targetProperty.CanWrite)
                    continue;
                // A private setter still makes CanWrite true, so it is excluded here; internal or
                // protected setters pass.
                if (targetProperty.GetSetMethod(true) != null && targetProperty.GetSetMethod(true).IsPrivate)
                    continue;
                if ((targetProperty.GetSetMethod(true).Attributes & MethodAttributes.Static) != 0)
                    continue;
                // Uses reference and inheritance assignability only, e.g. a string source may fill
                // an object target, but an int source never fills a long target.
                if (!targetProperty.PropertyType.IsAssignableFrom(srcProp.PropertyType))
                    continue;
                // Passed all tests, lets set the value 
                targetProperty.SetValue(destination, srcProp.GetValue(source, null), null);
            }
        }

        /// <summary>
        /// Linear scan with invariant, case-insensitive matching, so "NAME" finds a column called
        /// "Name".
        /// </summary>
        public static bool HasColumn(this IDataRecord dr, string columnName)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// IDataReader extends IDataRecord; this overload is picked for readers and behaves
        /// identically.
        /// </summary>
        public static bool HasColumn(this IDataReader dr, string columnName)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }        

        /// <summary>
        /// Returns names in ordinal order, each exact name once; any exception yields null, so
        /// callers must test for null.
        /// </summary>
        public static List<string> GetReaderAvailableColumns(IDataReader reader)
        {
            try
            {
                List<string> results = new List<string>();
                results = new List<string>();
                int k = reader.FieldCount;
                string fieldName = string.Empty;
                for (int i = 0; i < k; i++)
                {
                    fieldName = reader.GetName(i);
                    if (!results.Contains(fieldName))
                        results.Add(fieldName);
                }
                return results;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Set form of the column list. Names compare case-sensitively here, so "Id" and "ID" both
        /// appear, unlike HasColumn.
        /// </summary>
        public static HashSet<string> GetReaderAvailableColumns2(IDataReader reader)
        {
            try
            {
                HashSet<string> results = new HashSet<string>();
                results = new HashSet<string>();
                int k = reader.FieldCount;
                string fieldName = string.Empty;
                for (int i = 0; i < k; i++)
                {
                    fieldName = reader.GetName(i);
                    if (!results.Contains(fieldName))
                        results.Add(fieldName);
                }
                return results;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Both null and DBNull map to the replacement; other values go through Convert.ChangeType,
        /// e.g. a long 5 with T=int gives 5, and conversion errors propagate.
        /// </summary>
        internal static T ConvertNull<T>(object value, T replacement)
        {
            if (value == null || value == DBNull.Value)
            {
                return replacement;
            }
            return (T)Convert.ChangeType(value, typeof(T));
         }

        /// <summary>
        /// Capitalises the first letter of each word using the current culture, e.g. "wall type"
        /// becomes "Wall Type"; words already in all capitals are left as they are.
        /// </summary>
        public static string CamelCaseString(string str)
        {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str);
        }

        /// <summary>
        /// Nullable types are unwrapped first, so int? is judged as int and is simple.
        /// </summary>
        public static bool IsSimple(Type type)
        { 
             if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                // nullable type, check if the nested type is simple.
                return IsSimple(type.GetGenericArguments()[0]);
            }
            return type.IsPrimitive || type.IsEnum || type.Equals(typeof(string)) || type.Equals(typeof(decimal)) || type.Equals(typeof(DateTime));
        }

        /// <summary>
        /// The lookup by full name matches any closed IEnumerable&lt;T&gt;; string counts too
        /// (IEnumerable&lt;char&gt;), which is why Compare tests IsSimple first.
        /// </summary>
        public static bool IsPropertyACollection(PropertyInfo property)
        {
            return property.PropertyType.GetInterface(typeof(IEnumerable<>).FullName) != null;
        }

        public static bool IsTypeACollection(Type type)
        {
            return type.GetInterface(typeof(IEnumerable<>).FullName) != null;

        }

        /// <summary>
        /// Returns T from the first IList&lt;T&gt; among the type's interfaces, e.g. int for
        /// List&lt;int&gt; or int[]; a HashSet&lt;int&gt; yields null.
        /// </summary>
        public static Type GetCollectionType(Type type)
        { 
            int i;
            var interfaces = type.GetInterfaces();
            for (i = 0; i < interfaces.Length; i += 1)
            {
                Type inter = interfaces[i];
                if (inter.IsGenericType && inter.GetGenericTypeDefinition() == typeof(IList<>))
                {
                    // It is indeed IList<T> so return T
                    return inter.GetGenericArguments()[0];
                }
            }
            return null;
        }

        public static bool CompareLists<T>(T a, T b)
        {
            bool flag = true;
            // If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            // If one is null, return false.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            Type listT = GetCollectionType(a.GetType());
            // Types with a public instance ToArray, such as List<T>, take the first path; arrays
            // have none and fall to the IEnumerable path.
            var mArrayGetA = a.GetType().GetMethod("ToArray");
            var mArrayGetB = b.GetType().GetMethod("ToArray");
            if (mArrayGetA != null && mArrayGetB != null)
            {
                Array aA = (Array)mArrayGetA.Invoke(a, new object[] { });
                Array aB = (Array)mArrayGetB.Invoke(b, new object[] { });
                if (aA.Length != aB.Length)
                    return false;
                for (int i = 0; i < aA.Length; i++)
                {
                    // Elements are compared by position, so {1,2} and {2,1} differ; flag keeps
                    // accumulating, so every element is visited even after a mismatch.
                    if (!IsSimple(listT))
                    {
                        flag &= Compare<object>(aA.GetValue(i), aB.GetValue(i));
                    }
                    else
                    {
                        flag &= object.Equals(aA.GetValue(i), aB.GetValue(i));
                    }
                }
            }
            else if (a is IEnumerable && b is IEnumerable)
            {
                object[] eA = ((IEnumerable)a).Cast<object>().ToArray();
                object[] eB = ((IEnumerable)b).Cast<object>().ToArray();
                if (eA.Length != eB.Length)
                    return false;
                for (int i = 0; i < eA.Length; i++)
                {
                    flag &= Compare<object>(eA[i], eB[i]);
                }
            }
            else
            {
                // Objects that are neither enumerable nor have ToArray are treated as unequal.
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Checks run in a set order: reference identity, a single null, simple values,
        /// collections, then a property walk.
        /// </summary>
        public static bool Compare<T>(T a, T b)
        {
            bool flag = true;

            // If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            // check if it's a simple type;
            if (IsSimple(a.GetType()))
            {
                return a.Equals(b);
            }
            if (IsTypeACollection(a.GetType()))
            {
                return CompareLists<T>(a, b);
            }
            // Any exception during the walk, such as a getter throwing or b being of a different
            // runtime type than a's properties, makes the result false rather than propagating.
            try
            {
                // Properties marked XmlIgnore are left out of the comparison.
                var pis = new List<PropertyInfo>(a.GetType().GetProperties().Where(
                            pi => !Attribute.IsDefined(pi, typeof(XmlIgnoreAttribute))).ToArray());
                // An object with no compared properties is reported as unequal even to an
                // identical copy.
                if (pis.Count == 0)
                    return false;
                foreach (PropertyInfo property in pis)
                {
                    if (!IsSimple(property.PropertyType))
                    {
                        if (IsPropertyACollection(property))
                        {
                            // Both values are read through a's PropertyInfo, so b must expose the
                            // same property.
                            var vA = property.GetValue(a);
                            var vB = property.GetValue(b);
                            flag &= CompareLists<object>(vA, vB);
                        }
                        else
                        {
                            flag &= Compare<object>(property.GetValue(a), property.GetValue(b));
                        }
                    }
                    else
                    {
                        var vA = property.GetValue(a);
                        var vB = property.GetValue(b);
                        flag &= object.Equals(vA, vB);
                    }
                }
                return flag;
            }
            catch
            {
                return false;
            }
        }
    }
}
