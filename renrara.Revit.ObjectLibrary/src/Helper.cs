/*
 * Gathers static helpers for the library: reading Revit parameter values as text and copying them
 * onto object properties by name, collecting family instances by category from a document, a view
 * or its linked documents, checking data reader columns, zipping a month of log files, loading an
 * XML layout for Excel output, and comparing objects structurally by reflection. The property copy
 * sends every parameter through ParameterToString and then Convert.ChangeType to the target
 * property type. Compare and CompareLists call each other recursively, and IsSimple,
 * IsTypeACollection and GetCollectionType decide whether a value is compared directly, element by
 * element, or property by property. Several methods log failures through RevitLogger and return a
 * fallback value instead of throwing, and none of them share state.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Excel;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLibrary
{
    static public class Helper
    {

        /// <summary>
        /// Copies the characters of a fixed literal one at a time into a new SecureString and hands
        /// it to the caller, which then owns the instance and must dispose of it.
        /// </summary>
        public static SecureString GetEncryptionKey()
        {
            SecureString key = new SecureString();

            foreach (char c in "ENCRYPTION_KEY_PLACEHOLDER")
            {
                key.AppendChar(c);
            }

            return key;
        }

        

        /// <summary>
        /// Renders a parameter's stored value as text according to its StorageType: integers and
        /// doubles through ToString with the current culture, and strings as they are. A null
        /// parameter or StorageType.None gives "none". Doubles are Revit internal values with no
        /// unit conversion, so a length reads in feet.
        /// </summary>
        public static string ParameterToString(Parameter param)
        {
            string dataString = "none";
            if (param == null)
            {
                return dataString;
            }

            switch (param.StorageType)
            {
                case StorageType.None:
                    break;
                case StorageType.Integer:
                    int data = param.AsInteger();
                    dataString = data.ToString();
                    break;
                case StorageType.Double:
                    dataString = param.AsDouble().ToString();
                    break;
                case StorageType.ElementId:
                    // An element id becomes its integer value, not the name of the element it
                    // refers to.
                    dataString = param.AsElementId().IntegerValue.ToString();
                    break;
                case StorageType.String:
                    dataString = param.AsString();
                    break;
            }
            return dataString;
        }

        /// <summary>
        /// Scans the record's field names with an invariant, case-insensitive comparison and
        /// returns true at the first match, so a record with zero fields gives false.
        /// </summary>
        public static bool HasColumn(this IDataRecord dr, string columnName)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Does the same case-insensitive scan as the IDataRecord overload. Overload resolution
        /// picks this one for any IDataReader because it is the more specific type.
        /// </summary>
        public static bool HasColumn(this IDataReader dr, string columnName)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Lists the reader's column names in field order and keeps only the first of any names
        /// that repeat exactly. The Contains check is case-sensitive, so "Id" and "ID" both stay.
        /// On any exception it logs and returns null rather than an empty list, so callers must
        /// check for null.
        /// </summary>
        public static List<string> GetReaderAvailableColumns(IDataReader reader)
        {
            try
            {
                List<string> columns = new List<string>();
                columns = new List<string>();
                int fieldcount = reader.FieldCount;
                string colName = string.Empty;
                for (int i = 0; i < fieldcount; i++)
                {
                    colName = reader.GetName(i);
                    if (!columns.Contains(colName))
                    {
                        columns.Add(colName);
                    }
                }
                return columns;

            }
            catch (Exception e)
            {
                RevitLogger.Log("Unable to retrieve availble columns", e);
                return null;
            }
        }

        /// <summary>
        /// Maps null and DBNull to the supplied replacement and otherwise converts with
        /// Convert.ChangeType, which throws when the value cannot become T. For example,
        /// ConvertNull(DBNull.Value, 0) gives 0 and ConvertNull("5", 0) gives 5.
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
        /// Title-cases with the current culture's rules, so "door width" becomes "Door Width".
        /// Words already written all in capitals are left unchanged, and a null argument throws.
        /// </summary>
        public static string CamelCaseString(string str)
        {
            TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;

            return textInfo.ToTitleCase(str);
        }

        /// <summary>
        /// Fills properties of obj from the element's parameters. For each requested name, the
        /// first parameter whose name matches, ignoring case, is read as text and converted to the
        /// property named by the request with spaces removed, so "Fire Rating" targets the property
        /// FireRating, and that property lookup is case-sensitive. Names with no matching parameter
        /// or property are skipped, and obj must not be null. Unlike the list overload, conversion
        /// errors propagate to the caller.
        /// </summary>
        public static void ApplyParametersToObject<T>(Element instance, List<string> paramNames, ref T obj)
        {
            List<Parameter> parameters = new List<Parameter>();
            List<string> paramString = new List<string>();
            parameters.AddRange(instance.GetOrderedParameters());
            foreach (Parameter p in parameters)
            {
                paramString.Add(p.Definition.Name);
            }
            foreach (string parameter in paramNames)
            {
                // Find returns the first match, so when two parameters share a name only the one
                // earliest in the element's ordered list is used.
                Parameter param = parameters.Find(
                     delegate (Parameter checkParam)
                     {
                         return checkParam.Definition.Name.Equals(parameter, StringComparison.OrdinalIgnoreCase);
                     }
                );
                if (param != null)
                {
                    var propInfo = obj.GetType().GetProperty(parameter.Replace(" ", ""));
                    if (propInfo != null)
                    {
                        // The text is parsed with the current culture, so a double property
                        // receives the Revit internal value. The "none" returned for
                        // StorageType.None cannot be converted to a numeric property and throws
                        // here.
                        propInfo.SetValue(obj, Convert.ChangeType(ParameterToString(param), propInfo.PropertyType));
                    }
                }
            }
        }

        /// <summary>
        /// Times one call of the action with a Stopwatch. If the action throws, the exception is
        /// logged and a zero TimeSpan is returned, so a zero result can also mean failure.
        /// </summary>
        public static TimeSpan Measure(Action action)
        {
            try
            {
                var watch = Stopwatch.StartNew();
                action.Invoke();
                watch.Stop();
                return watch.Elapsed;
            }
            catch (Exception e)
            {
                RevitLogger.Log("Measure()", e);
                return new TimeSpan();
            }
        }

        /// <summary>
        /// Uses the same name matching and conversion as the Element overload, but over a
        /// caller-supplied parameter list and inside one try. The first failing conversion is
        /// logged and ends the loop, and properties set before it keep their new values.
        /// </summary>
        public static void ApplyParametersToObject<T>(List<Parameter> paramList, List<string> paramNames, ref T obj)
        {
            try
            {
                foreach (string parameter in paramNames)
                {
                    Parameter param = paramList.Find(
                     delegate (Parameter checkParam)
                     {
                         return checkParam.Definition.Name.Equals(parameter, StringComparison.OrdinalIgnoreCase);
                     }
                    );
                    if (param != null)
                    {
                        var propInfo = obj.GetType().GetProperty(parameter.Replace(" ", ""));
                        if (propInfo != null)
                        {
                            propInfo.SetValue(obj, Convert.ChangeType(ParameterToString(param), propInfo.PropertyType));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RevitLogger.Log("ApplyParametersToObject", e);
            }
        }

        /// <summary>
        /// Archives the current month's log files from the log file's folder into a zip named after
        /// the month, as yyyy-MM.zip, and returns that path. When the given log file does not exist
        /// nothing is zipped, but the path is still returned.
        /// </summary>
        public static string GetZippedLogFiles(string logFilePath)
        {
            string zipFileName = Path.GetDirectoryName(logFilePath) + "\\" + DateTime.Today.ToString("yyyy-MM") + ".zip"; ;
            if (File.Exists(logFilePath))
            {
                FastZip fzip = new FastZip();
                // FastZip reads this filter as a regular expression: optional backslashes, the
                // prefix yyyy-MM-, any two characters for the day, then .log at the end of the
                // name.
                string fileFilter = @"\\*" + DateTime.Today.ToString("yyyy-MM-") + @"..\.log$";
                // One Archive per Month
                bool recurse = false;
                // Only the folder itself is searched, not its subfolders.
                fzip.CreateZip(zipFileName, Path.GetDirectoryName(logFilePath), recurse, fileFilter);
            }
            return zipFileName;
        }

        /// <summary>
        /// Builds one collector per category, keeps only FamilyInstance elements, and appends the
        /// results in category order, so a category listed twice yields its instances twice. If any
        /// step throws, the error is logged and the instances gathered so far are returned.
        /// </summary>
        public static List<Element> ListAllInstances(Document doc, List<Category> itemCategories)
        {
            List<Element> instances = new List<Element>();
            try
            {
                foreach (Category itemCategory in itemCategories)
                {
                    FilteredElementCollector collector = new FilteredElementCollector(doc);
                    collector.OfClass(typeof(FamilyInstance));
                    collector.OfCategoryId(itemCategory.Id);
                    instances.AddRange(collector.ToElements());
                }
            }
            catch (Exception e)
            {
                RevitLogger.Log("Helper - ListAllInstances()", e);
            }
            return instances;
        }


        /// <summary>
        /// Works like the Category overload, but each category is given as a numeric id, such as a
        /// BuiltInCategory value cast to long.
        /// </summary>
        public static List<Element> ListAllInstances(Document doc, List<long> itemCategories)
        {
            List<Element> instances = new List<Element>();
            try
            {
                foreach (long itemCategory in itemCategories)
                {
                    // The unchecked cast keeps only the low 32 bits, so the value must fit in an
                    // int for ElementId(int). Built-in category values are negative ints and do
                    // fit.
                    int bic = (int)itemCategory;
                    FilteredElementCollector collector = new FilteredElementCollector(doc);
                    collector.OfClass(typeof(FamilyInstance));
                    collector.OfCategoryId(new ElementId(bic));
                    instances.AddRange(collector.ToElements());
                }
            }
            catch (Exception e)
            {
                RevitLogger.Log("Helper - ListAllInstances()", e);
            }
            return instances;
        }

        /// <summary>
        /// For each Revit link type in doc, finds the open documents whose title equals the link
        /// type's name and collects FamilyInstance elements of the given categories from each one.
        /// The match is exact, case-sensitive string equality. There is no try/catch, so collector
        /// errors reach the caller.
        /// </summary>
        public static List<Element> ListAllElementsInLinkedFiles(UIApplication uiApp, Document doc, List<Category> itemCategories)
        {
            var doorList = new List<Element>();

            var linkedFileElements = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_RvtLinks)
                .OfClass(typeof(RevitLinkType)).ToElements();

            foreach (var linkType in linkedFileElements)
            {
                var linkElement = linkType as RevitLinkType;

                foreach (Document linkedDoc in uiApp.Application.Documents)
                {
                    // The collector above is filtered to RevitLinkType, so the cast never yields
                    // null here.
                    if (linkedDoc.Title.Equals(linkElement.Name))
                    {

                        itemCategories.ForEach(
                            cat =>
                            {
                              
                                var doors = new FilteredElementCollector(linkedDoc).OfClass(typeof(FamilyInstance))
                                    .OfCategoryId(cat.Id).ToElements();
                                doorList.AddRange(doors);

                            }
                        );
                    }
                }
            }

            return doorList;
        }
        /// <summary>
        /// Returns every open document that reports IsLinked and whose title differs from doc's
        /// title, each title once. The check never looks at the link type itself, so the outer loop
        /// repeats the same scan once per link type and the titles list keeps out repeats. When doc
        /// has no link types, the result is empty.
        /// </summary>
        public static List<Document> ListAllLinkedDocuments(UIApplication uiApp ,Document doc)
        {
            var linkedDocs = new List<Document>();
            var linkedFileElements = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_RvtLinks)
                .OfClass(typeof(RevitLinkType)).ToElements();
            List<string> titles = new List<string>();
            foreach (var linkType in linkedFileElements)
            {
                foreach (Document linkedDoc in uiApp.Application.Documents)
                {
                    if (linkedDoc.Title != doc.Title && linkedDoc.IsLinked)
                    {
                        if (!titles.Contains(linkedDoc.Title))
                        {
                            linkedDocs.Add(linkedDoc);
                            titles.Add(linkedDoc.Title);
                        }
                    }
                }
            }
            return linkedDocs;
        }

        /// <summary>
        /// Works like ListAllInstances, but the view-scoped collector returns only elements visible
        /// in the given view. If viewId does not name a usable view of doc, the collector throws,
        /// and the error is logged with whatever was gathered so far returned.
        /// </summary>
        public static List<Element> ListAllInstancesInView(Document doc, ElementId viewId, List<Category> itemCategories)
        {
            List<Element> instances = new List<Element>();
            try
            {
              
                    foreach (Category itemCategory in itemCategories)
                    {
                        FilteredElementCollector collector = new FilteredElementCollector(doc, viewId);
                        collector.OfClass(typeof(FamilyInstance));
                        collector.OfCategoryId(itemCategory.Id);
                        instances.AddRange(collector.ToElements());
                    }

            }
            catch (Exception e)
            {
                RevitLogger.Log("Helper - ListAllInstancesInView()", e);
            }
            return instances;
        }

        /// <summary>
        /// Deserializes the XML layout file into a renraraExcel. When the file is missing, the
        /// default-constructed instance comes back without logging. When reading or parsing fails,
        /// the error is logged and the same default instance comes back.
        /// </summary>
        public static renraraExcel GetExcelLayoutDocument(string fileName)
        {
            renraraExcel doc = new renraraExcel();
            try
            {
                if (File.Exists(fileName))
                {
                    StringReader fileReader = new StringReader(System.IO.File.ReadAllText(fileName));
                    var deserializer = new XmlSerializer(typeof(renraraExcel));
                    doc = (renraraExcel)deserializer.Deserialize(fileReader);
                }
            }
            catch(Exception e)
            {
                RevitLogger.Log("Helper - GetExcelLayoutDocument()", e);
            }

            return doc;
        }

        /// <summary>
        /// Treats primitives, enums, string, decimal and DateTime as simple values that Compare
        /// checks with Equals. Nullable&lt;T&gt; is unwrapped first, so int? counts as simple,
        /// while Guid and TimeSpan do not.
        /// </summary>
        public static bool IsSimple(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>)
              ? IsSimple(type.GetGenericArguments()[0])
              : type.IsPrimitive || type.IsEnum || type.Equals(typeof(string)) || type.Equals(typeof(decimal)) || type.Equals(typeof(DateTime));
        }

        /// <summary>
        /// Determines if the type is a collection, the initial object will be a member of a parent class that is being iterated 
        /// by Type.GetProperties
        /// </summary>
        /// <param name="property">the current property to check</param>
        public static bool IsPropertyACollection(PropertyInfo property)
        {
            // Matches any property whose type implements some IEnumerable<T>, including string
            // properties, so callers test IsSimple first, as Compare does.
            return property.PropertyType.GetInterface(typeof(IEnumerable<>).FullName) != null;
        }
        /// <summary>
        /// Looks up the constructed IEnumerable&lt;T&gt; interface by its open generic name. A
        /// string implements IEnumerable&lt;char&gt; and therefore counts as a collection, which is
        /// why Compare checks IsSimple before this.
        /// </summary>
        public static bool IsTypeACollection(Type type)
        {
            return type.GetInterface(typeof(IEnumerable<>).FullName) != null;
        }

        /// <summary>
        /// Returns T from the first IList&lt;T&gt; the type implements, so List&lt;int&gt; and
        /// int[] both give int. Types without IList&lt;T&gt;, such as HashSet&lt;T&gt;, give null.
        /// </summary>
        public static Type GetCollectionType(Type type)
        {
            foreach (Type elementInterface in type.GetInterfaces())
            {
                if (elementInterface.IsGenericType &&
                    elementInterface.GetGenericTypeDefinition() == typeof(IList<>))
                {
                    return elementInterface.GetGenericArguments()[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Compares two collections element by element in order: [1, 2] against [2, 1] is false,
        /// two empty lists are true, and lists of different lengths return false at once. Two nulls
        /// are equal, one null is not, and values that are not enumerable at all compare as
        /// unequal.
        /// </summary>
        public static bool CompareLists<T>(T a, T b)
        {
            bool isEqual = true;

            // if either is null
            if (a == null || b == null)
            {
                return (object)a == (object)b;
            }

            // get the type the collection is made out of
            Type childType = GetCollectionType(a.GetType());

            // get the ToArray method 
            MethodInfo toArray_A = a.GetType().GetMethod("ToArray");
            // GetMethod sees only the type's own public methods, not LINQ's ToArray extension, so
            // arrays and HashSet<T> fall through to the IEnumerable branch below.
            MethodInfo toArray_B = b.GetType().GetMethod("ToArray");


            // if they do have a toArray method (i.e. they are collection type - IList<>, ICollection<>, List<>, ect.)
            if (toArray_A != null && toArray_B != null)
            {
                // call ToArray on both collections
                Array arr_A = (Array)toArray_A.Invoke(a, new object[] { });
                Array arr_B = (Array)toArray_B.Invoke(b, new object[] { });

                // if the comparer length is different
                // lists are obviously different
                if (arr_A.Length != arr_B.Length)
                {
                    return false;
                }

                for (int i = 0; i < arr_A.Length; i++)
                {
                    // The element type from GetCollectionType picks the check: simple elements use
                    // object.Equals, and all others recurse into Compare.
                    if (!Helper.IsSimple(childType))
                    {
                        // isEqual is combined with &= instead of returning early, so every element
                        // is visited even after a mismatch.
                        isEqual &= Compare(arr_A.GetValue(i), arr_B.GetValue(i));

                    }
                    else
                    {
                        isEqual &= object.Equals(arr_A.GetValue(i), arr_B.GetValue(i));
                    }
                }
            }
            else if (a is IEnumerable && b is IEnumerable)
            {
                // arrays and sets have no ToArray method of their own
                object[] items_A = ((IEnumerable)a).Cast<object>().ToArray();
                object[] items_B = ((IEnumerable)b).Cast<object>().ToArray();
                if (items_A.Length != items_B.Length)
                {
                    return false;
                }

                for (int i = 0; i < items_A.Length; i++)
                {
                    // Compare handles both simple and complex items itself, so this path needs no
                    // element type.
                    isEqual &= Compare(items_A[i], items_B[i]);
                }
            }
            else
            {
                isEqual = false;
            }

            return isEqual;
        }

        /// <summary>
        /// Returns a boolean indicating equality of two classes 
        /// </summary>
        /// <param name="a">left value</param>
        /// <param name="b">right value</param>
        public static bool Compare<T>(T a, T b)
        {
            // Works in stages: the same reference, including both null, is equal; one null is not;
            // simple types use Equals; collections go to CompareLists; any other object is
            // compared over its public properties that are not marked XmlIgnore.
            bool isEqual = true;
            // if both references are the SAME
            // return true, thats all you need to know
            if ((object)a == (object)b)
            {
                return true;
            }

            // if either is null
            if (a == null || b == null)
            {
                return false;
            }

            // get the type the type that will be checked
            Type cType = a.GetType();

            if (IsSimple(cType))
            {
                return a.Equals(b);
            }

            // determine if the type is a collection
            if (IsTypeACollection(cType))
            {
                return CompareLists(a, b);
            }
            // Properties are read using a's runtime type for both sides. If b has an unrelated
            // type, GetValue(b) throws, and the catch below logs the error and returns false.
            try
            {
                // Filter the properties based on the XmlIgnoreAttribute  
                List<PropertyInfo> _properties = new List<PropertyInfo>(
                    cType.GetProperties()
                    .Where(pi => !Attribute.IsDefined(pi, typeof(XmlIgnoreAttribute)))
                    .ToArray<PropertyInfo>());

                // A type with no comparable properties is treated as unequal unless both arguments
                // were the same reference, which the first check already caught.
                if (_properties.Count == 0)
                {
                    return false;
                }
                // iterate through the properties
                foreach (PropertyInfo _property in _properties)
                {
                    // Each property value goes through the same rules as a whole value: simple
                    // types use object.Equals, collections use CompareLists, and anything else
                    // recurses into Compare.
                    if (!IsSimple(_property.PropertyType))
                    {
                        if (IsPropertyACollection(_property))
                        {
                            object _origValue = _property.GetValue(a);
                            object _otherValue = _property.GetValue(b);
                            isEqual &= CompareLists(_origValue, _otherValue);
                        }
                        else
                        {
                            isEqual &= Compare(_property.GetValue(a), _property.GetValue(b));
                        }
                    }
                    else
                    {

                        object _origValue = _property.GetValue(a);
                        object _otherValue = _property.GetValue(b);
                        isEqual &= object.Equals(_origValue, _otherValue);
                    }
                }

                return isEqual;
            }
            catch (Exception e)
            {
                // Any reflection failure, such as reading an indexer property without arguments,
                // is logged with its stack trace and reported as not equal.
                RevitLogger.LogError(e.Message);
                RevitLogger.LogError(e.StackTrace);

                return false;
            }
        }
    }
}
