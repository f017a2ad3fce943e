/*
 * Turns Revit door elements, or tags that point at doors, into Opening records. ExtractFromElement
 * reads the type and instance parameters, resolves the rooms on both sides across phases, derives
 * a handing code and flattens every parameter through ExtractParameterMapData and the recursive
 * ExtractParameterValues. ExtractParameterValue is where each stored Revit value becomes a .NET
 * object, and the GetParameterValue and ApplyMappedParameters helpers all go through it. Static
 * dictionaries cache parameter lists and extracted values for the life of the process, and static
 * reflection fields cache unit types once found. Equality, change listing and IComparer factories
 * let callers compare, diff and sort openings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.RevitAddIns;
using Measurement = renrara.Revit.ObjectLite.Measurement;
using BaseElement = renrara.Revit.ObjectLite.BaseElement;
using RevitLogger = renrara.Revit.ObjectLite.RevitLogger;
using ParameterMap = renrara.Revit.ObjectLite.ParameterMap;
using Parameters = renrara.Revit.ObjectLite.Parameters;
using Excel = renrara.Revit.ObjectLite.Excel;

namespace renrara.Revit.ObjectLibrary
{
    /// <summary>
    /// Marked for XML serialization with its own root element name and namespace. The Revit-bound
    /// RevitProduct property further down is excluded from that output.
    /// </summary>
    [Serializable]
    [XmlRoot("ObjectLibrary.Openings",
        Namespace = "http://schemas.example/ObjectLibrary.Openings")]
    public class Opening : renrara.Revit.ObjectLite.Opening, IComparable
    {
        /// <summary>
        /// Cache of a type element's parameters, keyed by its ElementId integer value.
        /// ExtractParameterValues fills it so that a type shared by many referenced elements is
        /// read only once. Because it is static, entries persist across every extraction in the
        /// process.
        /// </summary>
        internal static Dictionary<int, List<Parameter>> TypeParams = new Dictionary<int, List<Parameter>>();
        /// <summary>
        /// Holds the last parameter list read for each category. ExtractParameterValues reuses an
        /// entry only when its first parameter belongs to the element now being read. Each category
        /// therefore holds one element's parameters at a time, and reading a different element of
        /// that category replaces them.
        /// </summary>
        internal static Dictionary<Category, List<Parameter>> ElementParams = new Dictionary<Category, List<Parameter>>();

        /// <summary>
        /// Flattened value sets for a type's parameters, keyed like TypeParams.
        /// ExtractParameterValues adds an entry the first time it recurses into a given type.
        /// </summary>
        internal static Dictionary<int, Parameters> TypeParamValues = new Dictionary<int, Parameters>();

        /// <summary>
        /// Gates the verbose DebugInfo and Log calls in ExtractParameterValues and
        /// ExtractRoomsFromPhases. With false, those traces stay silent.
        /// </summary>
        internal static bool crazyLogging = false;

        /// <summary>
        /// Reflection result resolved on first use by ApplyMappedParametersToElement. This field
        /// holds the pre-2022 unit enum type, and the next holds the ForgeTypeId type. Once set,
        /// neither is looked up again.
        /// </summary>
        private static Type Pre2022DisplayUnitType = null;
        private static Type TypeForgeTypeID = null;

        /// <summary>
        /// Holds the first unit returned by UnitUtils.GetAllUnits whose TypeId contains
        /// "millimeters". It is filled only in the same pass that first sets TypeForgeTypeID.
        /// </summary>
        private static object Revit2022Millimetres;

        private static List<string> AllDoorParamNames;
        private static List<string> DoorTypeParamNames;

        /// <summary>
        /// Negative integer ids, compared against Parameter.Id.IntegerValue, which is how Revit
        /// identifies built-in parameters. Lookups by these ids do not depend on the parameter's
        /// displayed name.
        /// </summary>
        private const int CommentsParameterId = -1015083;
        private const int FrameMaterialParameterId = -1001210;
        private const int MarkParameterId = -1001203;
        private const int TypeMarkParameterId = -1001405;

        #region Sort Classes
        /// <summary>
        /// Orders by TypeMark numerically when both values parse as int, and otherwise by ordinal
        /// string comparison. For example, "9" sorts before "10", while "A2" against "10" compares
        /// character codes, so "10" comes first. A null TypeMark fails TryParse, and string.Compare
        /// places null before any string.
        /// </summary>
        private class sortByTypeMarkAscending : IComparer
        {
            int IComparer.Compare(Object a, Object b)
            {
                Opening foundComponentA = (Opening)a;
                Opening foundComponentB = (Opening)b;
                if (!int.TryParse(foundComponentA.TypeMark, out _) || !int.TryParse(foundComponentB.TypeMark, out _))
                    return string.Compare(foundComponentA.TypeMark, foundComponentB.TypeMark, StringComparison.Ordinal);
                if (Convert.ToInt32(foundComponentA.TypeMark) > Convert.ToInt32(foundComponentB.TypeMark))
                    return 1;
                if (Convert.ToInt32(foundComponentA.TypeMark) < Convert.ToInt32(foundComponentB.TypeMark))
                    return -1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Mirror of the ascending comparer: the arguments are swapped in the string branch and the
        /// numeric tests are reversed. So "10" precedes "9", and "D1" precedes "A1".
        /// </summary>
        private class sortByTypeMarkDescending : IComparer
        {
            int IComparer.Compare(Object a, Object b)
            {
                Opening foundComponentA = (Opening)a;
                Opening foundComponentB = (Opening)b;
                if (!int.TryParse(foundComponentA.TypeMark, out _) || !int.TryParse(foundComponentB.TypeMark, out _))
                    return string.Compare(foundComponentB.TypeMark, foundComponentA.TypeMark, StringComparison.Ordinal);
                if (Convert.ToInt32(foundComponentA.TypeMark) < Convert.ToInt32(foundComponentB.TypeMark))
                    return 1;
                if (Convert.ToInt32(foundComponentA.TypeMark) > Convert.ToInt32(foundComponentB.TypeMark))
                    return -1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Delegates to the Mark value's own CompareTo; the descending comparer below swaps the
        /// operands.
        /// </summary>
        private class sortByMarkAscending : IComparer
        {
            int IComparer.Compare(Object a, Object b)
            {
                Opening foundComponentA = (Opening)a;
                Opening foundComponentB = (Opening)b;

                return foundComponentA.Mark.CompareTo(foundComponentB.Mark);
            }
        }

        private class sortByMarkDescending : IComparer
        {
            int IComparer.Compare(Object a, Object b)
            {
                Opening foundComponentA = (Opening)a;
                Opening foundComponentB = (Opening)b;
                return foundComponentB.Mark.CompareTo(foundComponentA.Mark);
            }
        }

        /// <summary>
        /// Numeric order on ElementID. For example, 12 against 40 gives -1, so lower ids come
        /// first.
        /// </summary>
        private class sortByElementIDAscending : IComparer
        {
            int IComparer.Compare(Object a, Object b)
            {
                Opening foundComponentA = (Opening)a;
                Opening foundComponentB = (Opening)b;
                if (foundComponentA.ElementID > foundComponentB.ElementID)
                    return 1;
                if (foundComponentA.ElementID < foundComponentB.ElementID)
                    return -1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Reverse of the ascending ElementID comparer: the larger id returns -1 and so is placed
        /// first.
        /// </summary>
        private class sortByElementIDDescending : IComparer
        {
            int IComparer.Compare(Object a, Object b)
            {
                Opening foundComponentA = (Opening)a;
                Opening foundComponentB = (Opening)b;
                if (foundComponentA.ElementID < foundComponentB.ElementID)
                    return 1;
                if (foundComponentA.ElementID > foundComponentB.ElementID)
                    return -1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Compares GUID values with their own CompareTo; the descending version swaps the
        /// operands.
        /// </summary>
        private class sortByGUIDAscending : IComparer
        {
            int IComparer.Compare(Object a, Object b)
            {
                Opening foundComponentA = (Opening)a;
                Opening foundComponentB = (Opening)b;

                return foundComponentA.GUID.CompareTo(foundComponentB.GUID);
            }
        }

        private class sortByGUIDDescending : IComparer
        {
            int IComparer.Compare(Object a, Object b)
            {
                Opening foundComponentA = (Opening)a;
                Opening foundComponentB = (Opening)b;
                return foundComponentB.GUID.CompareTo(foundComponentA.GUID);
            }
        }
        #endregion

        #region Sort Methods
        /// <summary>
        /// These factory methods hand out fresh comparer instances for non-generic sorts such as
        /// ArrayList.Sort or Array.Sort(Array, IComparer). Every comparer casts both arguments to
        /// Opening, so the collection must hold only Opening objects; any other item throws
        /// InvalidCastException.
        /// </summary>
        public static IComparer sortTypeMarkAscending()
        {
            return new sortByTypeMarkAscending();
        }

        public static IComparer sortTypeMarkDescending()
        {
            return new sortByTypeMarkDescending();
        }

        public static IComparer sortMarkAscending()
        {
            return new sortByMarkAscending();
        }

        public static IComparer sortMarkDescending()
        {
            return new sortByMarkDescending();
        }
        public static IComparer sortElementIDAscending()
        {
            return new sortByElementIDAscending();
        }

        public static IComparer sortElementIDDescending()
        {
            return new sortByElementIDDescending();
        }
        public static IComparer sortGUIDAscending()
        {
            return new sortByGUIDAscending();
        }

        public static IComparer sortGUIDDescending()
        {
            return new sortByGUIDDescending();
        }
        #endregion


        /// <summary>
        /// XmlSerializer requires a parameterless constructor to rebuild instances.
        /// </summary>
        public Opening() : base()
        {

        }

        public Opening(renrara.Revit.ObjectLite.BaseElement basic) : base(basic)
        {

        }

        /// <summary>
        /// Builds the base fields from the element through RevitHelper.CreateBaseElement, then
        /// chains to the BaseElement constructor. All other fields stay at their defaults until
        /// ExtractFromElement fills them.
        /// </summary>
        public Opening(Element element) : this(RevitHelper.CreateBaseElement(element))
        {
        }

        /// <summary>
        /// Since this object does not derive from a generated class, we need to add this POI here.
        /// <para>
        /// RevitProduct { get; set;} DOES NOT passed through the constructor. Set manually!
        /// </para>
        /// </summary>
        [XmlIgnore]
        public RevitProduct RevitProduct { get; set; }

        #region Room Methods
        /// <summary>
        /// Resolves a room id into a BaseElement. An id of -1 becomes a synthetic "Outside" element
        /// with id -1 and an empty unique id, the same marker the handing logic in
        /// ExtractFromElement looks for. A null document, or an id with no element behind it, gives
        /// null. roomID goes through Convert.ToInt32, so an int or a numeric string both work, and
        /// a non-numeric value throws.
        /// </summary>
        BaseElement SetRoom(UIDocument doc, object roomID) //used in doors2021+
        {
            if (doc == null)
                return null;

            if (Convert.ToInt32(roomID) == -1)
            {
                return new BaseElement("Outside", -1, "");
            }

            Element room = doc.Document.GetElement(new ElementId(Convert.ToInt32(roomID)));

            if (room == null)
                return null;

            return RevitHelper.CreateBaseElement(room);
        }

        /// <summary>
        /// Replaces ToRoom with the lookup result, which can be null when the room is not found.
        /// </summary>
        public void SetToRoom(UIDocument doc, object roomID) //used in doors2021+
        {
            ToRoom = SetRoom(doc, roomID);
        }

        /// <summary>
        /// Same lookup as SetToRoom, written to FromRoom.
        /// </summary>
        public void SetFromRoom(UIDocument doc, object roomID) //used in doors2021+
        {
            FromRoom = SetRoom(doc, roomID);
        }
        #endregion

        /// <summary>
        /// Appends pipe-separated fields to the base text, for example "|Mark: D01|Type Mark: 3".
        /// Nested objects are wrapped in parentheses and use their own ToString, and the materials
        /// text comes from GetMaterials().
        /// </summary>
        public override string ToString()
        {
            return base.ToString() +
           $"|Mark: {Mark}" +
           $"|Type Mark: {TypeMark}" +
           $"|Category: {Category}" +
           $"|Description: {Description}" +
           $"|FireRating: {FireRating}" +
           $"|DoorIronmongery:{DoorIronmongery}" +
           $"|DoorLevel: ({DoorLevel})" +
           $"|FromRoom: ({FromRoom})" +
           $"|ToRoom: ({ToRoom})" +
           $"|Frame Detail: ({FrameDetail})" +
           $"|Materials: ({GetMaterials()})";
        }

        /// <summary>
        /// Requires both base equality and matching Mark, TypeMark, Measurements, FireRating,
        /// Description, Comments and Category. Strings are compared exactly here, so null and ""
        /// differ. Operator == below differs in three ways: it treats null and "" alike, skips base
        /// equality, and also checks FrameDetail, the rooms and DoorLevel.
        /// </summary>
        public override bool Equals(object obj)
        {
            Opening o = obj as Opening;
            // Casting to object makes this a reference null test rather than a call to the
            // overloaded == operator.
            if ((o as object) == null)
            {
                return false;
            }
            return base.Equals(obj) && (this.Mark == o.Mark &&
                                        TypeMark == o.TypeMark &&
                                        Measurements == o.Measurements &&
                                        FireRating == o.FireRating &&
                                        Description == o.Description &&
                                        Comments == o.Comments &&
                                        Category == o.Category);
        }

        /// <summary>
        /// Typed overload comparing the same fields as Equals(object).
        /// </summary>
        public bool Equals(Opening b)
        {
            return base.Equals(b) && (this.Mark == b.Mark &&
                                      TypeMark == b.TypeMark &&
                                      Measurements == b.Measurements &&
                                      FireRating == b.FireRating &&
                                      Description == b.Description &&
                                      Comments == b.Comments &&
                                      Category == b.Category);
        }

        /// <summary>
        /// XORs the base hash with each field's hash, where a null or empty string, or a null
        /// Measurements, contributes 0. For example, two openings that differ only by Mark null
        /// versus "" get the same hash. The field set matches Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ (!string.IsNullOrEmpty(Mark) ? Mark.GetHashCode() : 0) ^ (!string.IsNullOrEmpty(TypeMark) ? TypeMark.GetHashCode() : 0) ^ (Measurements != null ? Measurements.GetHashCode() : 0) ^ (!string.IsNullOrEmpty(FireRating) ? FireRating.GetHashCode() : 0) ^ (!string.IsNullOrEmpty(Description) ? Description.GetHashCode() : 0) ^ (!string.IsNullOrEmpty(Comments) ? Comments.GetHashCode() : 0) ^ (!string.IsNullOrEmpty(Category) ? Category.GetHashCode() : 0);
        }

        /// <summary>
        /// Field-wise equality that normalises null strings to "" before comparing, so a null Mark
        /// equals an empty Mark. The same reference, including both null, gives true; exactly one
        /// null gives false. Measurements, FrameDetail, the rooms and DoorLevel use their own
        /// types' == operators. Any exception thrown while comparing is logged and treated as not
        /// equal.
        /// </summary>
        public static bool operator ==(Opening a, Opening b)
        {
            try
            {
                // The casts to object force a reference comparison and avoid recursing into this
                // operator.
                if ((object)a == (object)b)
                {
                    return true;
                }
                if ((object)a == null || (object)b == null)
                {
                    return false;
                }
                return 
                    (string.IsNullOrEmpty(a.Mark) ? "" : a.Mark) == (string.IsNullOrEmpty(b.Mark) ? "" : b.Mark) &&
                    (string.IsNullOrEmpty(a.TypeMark) ? "" : a.TypeMark) == (string.IsNullOrEmpty(b.TypeMark) ? "" : b.TypeMark) &&
                     a?.Measurements == b?.Measurements &&
                     (string.IsNullOrEmpty(a.FireRating) ? "" : a.FireRating) == (string.IsNullOrEmpty(b.FireRating) ? "" : b.FireRating) &&
                     (string.IsNullOrEmpty(a.Description) ? "" : a.Description) == (string.IsNullOrEmpty(b.Description) ? "" : b.Description) &&
                     (string.IsNullOrEmpty(a.Comments) ? "" : a.Comments) == (string.IsNullOrEmpty(b.Comments) ? "" : b.Comments) &&
                     (string.IsNullOrEmpty(a.Category) ? "" : a.Category) == (string.IsNullOrEmpty(b.Category) ? "" : b.Category) &&
                     a?.FrameDetail == b?.FrameDetail &&
                     a?.FromRoom == b?.FromRoom &&
                     a?.ToRoom == b?.ToRoom &&
                     a?.DoorLevel == b?.DoorLevel;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Comparison Error", ex);
                return false;
            }
        }

        /// <summary>
        /// Defined as the negation of ==, so an exception during comparison makes != return true.
        /// </summary>
        public static bool operator !=(Opening a, Opening b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Lists human-readable differences in a fixed order: Mark, Type Mark, Measurements, Fire
        /// Rating, Description, Comments, Category, Frame Details, From Room, To Room, Door Level.
        /// The same reference gives an empty list, and a single null gives one "One of the objects
        /// is null" entry. String fields pass through RevitHelper.ConvertNULLStringToEmpty on both
        /// sides before comparing. For example, Mark "D01" to "D02" yields "Mark changed from (D01)
        /// to (D02)".
        /// </summary>
        public static List<string> GetChangeDetails(Opening current, Opening newDoc)
        {
            List<string> changeResults = new List<string>();

            if ((object)current == (object)newDoc)
            {
                return changeResults;
            }
            if ((object)current == null || (object)newDoc == null)
            {
                changeResults.Add("One of the objects is null");
                return changeResults;
            }

            if (RevitHelper.ConvertNULLStringToEmpty(current.Mark) != RevitHelper.ConvertNULLStringToEmpty(newDoc.Mark))
            {
                changeResults.Add($"Mark changed from ({current.Mark}) to ({newDoc.Mark})");
            }
            if (RevitHelper.ConvertNULLStringToEmpty(current.TypeMark) != RevitHelper.ConvertNULLStringToEmpty(newDoc.TypeMark))
            {
                changeResults.Add($"Type Mark changed from ({current.TypeMark}) to ({newDoc.TypeMark})");
            }
            // Measurements and the nested objects below are compared with their types' own !=
            // operators.
            if (current.Measurements != newDoc.Measurements)
            {
                changeResults.Add($"Measurements changed from ({current.Measurements}) to ({newDoc.Measurements})");
            }
            if (RevitHelper.ConvertNULLStringToEmpty(current.FireRating) != RevitHelper.ConvertNULLStringToEmpty(newDoc.FireRating))
            {
                changeResults.Add($"Fire Rating changed from ({current.FireRating}) to ({newDoc.FireRating})");
            }
            if (RevitHelper.ConvertNULLStringToEmpty(current.Description) != RevitHelper.ConvertNULLStringToEmpty(newDoc.Description))
            {
                changeResults.Add($"Description changed from {current.Description} to ({newDoc.Description})");
            }
            if (RevitHelper.ConvertNULLStringToEmpty(current.Comments) != RevitHelper.ConvertNULLStringToEmpty(newDoc.Comments))
            {
                changeResults.Add($"Comments changed from ({current.Comments}) to ({newDoc.Comments})");
            }
            if (RevitHelper.ConvertNULLStringToEmpty(current.Category) != RevitHelper.ConvertNULLStringToEmpty(newDoc.Category))
            {
                changeResults.Add($"Category changed from ({current.Category}) to ({newDoc.Category})");
            }
            if (current.FrameDetail != newDoc.FrameDetail)
            {
                changeResults.Add($"Frame Details changed from ({current.FrameDetail}) to ({newDoc.FrameDetail})");
            }
            if (current.FromRoom != newDoc.FromRoom)
            {
                changeResults.Add($"From Room changed from ({current.FromRoom}) to ({newDoc.FromRoom})");
            }
            if (current.ToRoom != newDoc.ToRoom)
            {
                changeResults.Add($"To Room changed from ({current.ToRoom}) to ({newDoc.ToRoom})");
            }
            if (current.DoorLevel != newDoc.DoorLevel)
            {
                changeResults.Add($"Door Level changed from ({current.DoorLevel}) to ({newDoc.DoorLevel})");
            }
            return changeResults;
        }

        /// <summary>
        /// Finds the first parameter whose definition name matches case-insensitively, then
        /// converts it with doubles kept as raw numbers. The boxed result is cast straight to T, so
        /// T must match the stored kind: string for text, int for integers and element ids. A
        /// mismatched cast throws, which is logged and yields default(T). An empty name, a null
        /// list or no match also yield default(T).
        /// </summary>
        internal static T GetParameterValue<T>(List<Parameter> parameters, string paramName)
        {
            try
            {
                if (string.IsNullOrEmpty(paramName))
                {
                    RevitLogger.DebugInfo("Parameter Name is empty - unable to extract anything");
                    return default(T);
                }

                if (parameters == null)
                {
                    RevitLogger.DebugInfo($"Parameter List is null - unable to extract [{paramName}]");
                    return default(T);
                }

                Parameter result = parameters?.Find(match => match.Definition.Name.Equals(paramName, StringComparison.OrdinalIgnoreCase));

                if (result == null)
                {
                    return default(T);
                }

                // Passing false returns doubles as the raw AsDouble value rather than as display
                // text.
                var actualResult = ExtractParameterValue(new List<Parameter>() { result }, false);


                if (actualResult == null)
                {
                    return default(T);
                }
                return (T)actualResult;
            }
            catch (Exception ex)
            {
                RevitLogger.Log($"GetParameterValue({paramName})", ex);
                return default(T);
            }
        }

        /// <summary>
        /// Same conversion as the name overload, but matched on Parameter.Id.IntegerValue. A
        /// HasValue check comes first, so an unset parameter gives default(T) without converting. A
        /// null list throws inside the try and also ends as default(T).
        /// </summary>
        internal static T GetParameterValue<T>(List<Parameter> parameters, int paramID)
        {
            try
            {
                int myIndex = parameters.FindIndex(match => match.Id.IntegerValue == paramID);

                if (myIndex == -1)
                {
                    return default(T);
                }
                if (!parameters[myIndex].HasValue)
                {
                    return default(T);
                }

                var actualResult = ExtractParameterValue(new List<Parameter>() { parameters[myIndex] }, false);


                if (actualResult == null)
                {
                    return default(T);
                }
                return (T)actualResult;
            }
            catch (Exception ex)
            {
                RevitLogger.Log($"GetParameterValue({paramID})", ex);
                return default(T);
            }
        }

        /// <summary>
        /// Builds one Opening from a door instance or a tag. Order matters: the parameter lists are
        /// read first and reused by every later step, and the rooms must be set before the handing
        /// code reads ToRoom. Handing, HardwareSetNo, DoorIronmongery and Comments must be final
        /// before synthetic entries are appended to Parameters. Each step has its own try, so one
        /// failing value is logged and skipped. counter becomes Sort.
        /// </summary>
        public static Opening ExtractFromElement(Document doc, Element foundElement, renrara.Revit.ObjectLite.Project proj, bool is2022, int counter = 0)
        {
            Opening extractedDoorOpening = null;
            try
            {
                if (foundElement == null)
                {
                    throw new Exception("Element is null - unable to extract data from null element.");
                }

                extractedDoorOpening = new Opening(foundElement);
                extractedDoorOpening.Sort = counter;

                // An element without a type ends here: GetElement finds nothing, and the throw
                // below sends control to the outer catch, which returns null.
                ElementId typeId = foundElement.GetTypeId();
                if (typeId == null)
                {
                    throw new Exception("ElementID for opening returned null.");
                }
                Element doorTypeElement = doc.GetElement(typeId);

                if (doorTypeElement == null)
                {
                    throw new Exception("Door Type Element returned null for opening.");
                }

                renrara.Revit.ObjectLite.Frame currentFrameDetails = new renrara.Revit.ObjectLite.Frame();
                Measurement currentMeasurements = new Measurement();

                //all door type params assessment!
                List<Parameter> doorTypeParamList = new List<Parameter>();
                // The ParameterSet is copied into a List so it can be searched with Find,
                // FindIndex and FindAll and passed to the helpers.
                foreach (Parameter param in doorTypeElement.Parameters)
                {
                    doorTypeParamList.Add(param);
                }
                // An element or type with no parameters ends extraction with null rather than with
                // a partly filled opening.
                if (doorTypeParamList == null || doorTypeParamList.Count == 0)
                {
                    RevitLogger.LogInfo("Door Type Element Param List is null or empty");
                    return null;
                }

                //all instance params assessment!
                List<Parameter> foundElementParamList = new List<Parameter>();
                foreach (Parameter param in foundElement.Parameters)
                {
                    foundElementParamList.Add(param);
                }
                if (foundElementParamList == null || foundElementParamList.Count == 0)
                {
                    RevitLogger.LogInfo("Found Element Param List is null or empty");
                    return null;
                }

                // Reads the built-in comments value first; it is overwritten further down if the
                // element has a "renrara Comments" parameter.
                extractedDoorOpening.Comments = GetParameterValue<string>(foundElementParamList, CommentsParameterId);

                List<string> allElementParamsNames = new List<string>();
                List<string> doorParamsNames = new List<string>();

                foundElementParamList.ForEach(match =>
                {
                    if (!allElementParamsNames.Contains(match.Definition.Name))
                        allElementParamsNames.Add(match.Definition.Name);
                });

                doorTypeParamList.ForEach(match =>
                {
                    if (!doorParamsNames.Contains(match.Definition.Name))
                        doorParamsNames.Add(match.Definition.Name);
                });

                try
                {
                    // The frame material is an element id read as int, taken from the type first.
                    // The instance is tried when the type gives 0, which covers unset, missing or
                    // unmatched parameters. For now the id is stored as a string; GetFrameDetail
                    // later replaces it with names.
                    var frameMat = GetParameterValue<int>(doorTypeParamList, FrameMaterialParameterId);

                    if (frameMat == 0)
                    {
                        frameMat = GetParameterValue<int>(foundElementParamList, FrameMaterialParameterId);
                    }

                    currentFrameDetails.FrameMaterial = Convert.ToString(frameMat);
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("FrameMaterial unavailable", ex);
                }

                try
                {
                    // A 0 id means no material. Clearing it makes GetFrameDetail skip the lookup,
                    // since it acts only on a non-empty FrameMaterial.
                    if(currentFrameDetails.FrameMaterial == "0")
                    {
                        currentFrameDetails.FrameMaterial = "";
                    }
                }
                catch(Exception ex)
                {
                    RevitLogger.Log("FrameMaterial error", ex);
                }


                try
                {
                    // Mark is taken from the type parameters and, when still empty, from the
                    // instance parameters; TypeMark comes from the type only.
                    extractedDoorOpening.Mark = GetParameterValue<string>(doorTypeParamList, MarkParameterId);

                    if (string.IsNullOrEmpty(extractedDoorOpening.Mark))
                    {
                        extractedDoorOpening.Mark = GetParameterValue<string>(doorTypeParamList, MarkParameterId);
                    }

                    if (string.IsNullOrEmpty(extractedDoorOpening.Mark))
                    {
                        extractedDoorOpening.Mark = GetParameterValue<string>(foundElementParamList, MarkParameterId);
                    }

                    if (string.IsNullOrEmpty(extractedDoorOpening.Mark))
                    {
                        extractedDoorOpening.Mark = GetParameterValue<string>(foundElementParamList, MarkParameterId);
                    }

                    extractedDoorOpening.TypeMark = GetParameterValue<string>(doorTypeParamList, TypeMarkParameterId);
                }

                catch (Exception ex)
                {
                    RevitLogger.Log("Mark and/or TypeMark error", ex);
                }


                // The null-conditional access leaves Category null for an element without a
                // category.
                extractedDoorOpening.Category = foundElement?.Category?.Name;

                try
                {
                    // These parameters are looked up by the display names configured on the
                    // project, plus the fixed name "renrara Comments". Only the first parameter of
                    // each name is used, read with AsString, so a non-text parameter yields null.
                    // A "renrara Comments" value replaces the built-in comment read earlier.
                    List<Parameter> hardwareSetParams = new List<Parameter>(foundElement.GetParameters(proj.HardwareSetParameterName));
                    List<Parameter> ironmongeryParams = new List<Parameter>(foundElement.GetParameters(proj.IronmongeryParameterName));
                    List<Parameter> renraraComments = new List<Parameter>(foundElement.GetParameters("renrara Comments"));

                    if (hardwareSetParams != null && hardwareSetParams.Count > 0)
                    {
                        extractedDoorOpening.HardwareSetNo = hardwareSetParams[0]?.AsString();
                    }
                    if (ironmongeryParams != null && ironmongeryParams.Count > 0)
                    {
                        extractedDoorOpening.DoorIronmongery = ironmongeryParams[0]?.AsString();
                    }
                    if (renraraComments != null && renraraComments.Count > 0)
                    {
                        extractedDoorOpening.Comments = renraraComments[0]?.AsString();
                    }
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("Retrieving renrara Parameters from Element", ex);
                }

                try
                {
                    // GetFrameDetail mutates and returns the same Frame, turning the stored
                    // material id into names.
                    extractedDoorOpening.FrameDetail = GetFrameDetail(doc, currentFrameDetails);
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("", ex);
                }

                // A fresh Measurement with default values is attached; this method does not fill
                // it.
                extractedDoorOpening.Measurements = currentMeasurements;

                try
                {
                    // Passing false asks Revit for non-paint materials. Each id that resolves to
                    // an element is added to Materials as a BaseElement, and ids with no element
                    // are skipped.
                    List<ElementId> materialIds = new List<ElementId>(foundElement.GetMaterialIds(false));

                    foreach (ElementId matID in materialIds)
                    {
                        Element material = doc.GetElement(matID);
                        if (material != null)
                        {
                            extractedDoorOpening.Materials.Add(RevitHelper.CreateBaseElement(material));
                        }
                    }
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("MaterialTask()", ex);
                }

                #region Extract from room
                // door stays null unless the element is a FamilyInstance, or a tag whose tagged
                // element is one; later steps receive it either way.
                FamilyInstance door = null;

                if (foundElement is FamilyInstance) { door = foundElement as FamilyInstance; }
                if (foundElement is IndependentTag)
                {
                    IndependentTag tag = foundElement as IndependentTag;
                    // For non-2022 runs, the tagged element comes from the TaggedLocalElementId
                    // property. It is read by name at run time, so no compile-time reference to
                    // that property is needed. If the property is absent, door stays null.
                    if (!is2022)
                    {
                        PropertyInfo taggedLocalElementId = typeof(IndependentTag).GetProperty("TaggedLocalElementId");
                        if (taggedLocalElementId != null)
                        {
                            var doorId = (ElementId)taggedLocalElementId.GetValue(tag);

                            door = doc.GetElement(doorId) as FamilyInstance;
                        }
                    }
                    else
                    {
                        try
                        {
                            // For 2022, a compiled expression calls the parameterless
                            // GetTaggedLocalElementIds on the tag, also resolved by name at run
                            // time. The set's enumerator starts before its first item, so Current
                            // is null and MoveNext advances to the first id. Only that first
                            // tagged element is used. An empty set leaves the id null, and any
                            // failure, including a missing method, is logged and leaves door null.
                            ISet<ElementId> taggedIDs = Expression.Lambda<Func<ISet<ElementId>>>(
                                Expression.Block(
                                    Expression.Call(Expression.Constant(tag), typeof(Autodesk.Revit.DB.IndependentTag).GetMethod("GetTaggedLocalElementIds", new Type[0]))
                                )
                            ).Compile()();
                            ElementId lTaggedElementID = null;
                            if (taggedIDs.Count > 0)
                            {
                                var lEnumTagIds = taggedIDs.GetEnumerator();
                                if (lEnumTagIds.Current == null) lEnumTagIds.MoveNext();
                                lTaggedElementID = lEnumTagIds.Current;
                            }
                            door = doc.GetElement(lTaggedElementID) as FamilyInstance;
                        }
                        catch (Exception lEx)
                        {
                            RevitLogger.Log("Unable to resolve method IndependentTag.GetTaggedLocalElementIds()", lEx);
                        }
                    }
                }


                // The rooms are always reset and then filled, defaulting to "Outside" with id -1.
                // With a null door, each phase's room call throws and is caught, so both sides end
                // as "Outside".
                ExtractRoomsFromPhases(doc, door, ref extractedDoorOpening);

                #endregion

                #region Handing
                try
                {
                    //FacingFlipped = “Toggle the facing direction” = RH(next two toggles )
                    //HandFlipped = “Flip the Hinge Side” = Nothing(or next toggle)
                    if (extractedDoorOpening.ToRoom != null && extractedDoorOpening.ToRoom.ElementID == -1 && extractedDoorOpening.ToRoom.Name == "Outside")
                    {
                        if (door.FacingFlipped)
                        {
                            if (door.HandFlipped)
                            {
                                extractedDoorOpening.Handing = "RHR";
                            }
                            else
                            {
                                extractedDoorOpening.Handing = "LHR";
                            }
                        }
                        else
                        {
                            if (door.HandFlipped)
                            {
                                extractedDoorOpening.Handing = "LH";
                            }
                            else
                            {
                                extractedDoorOpening.Handing = "RH";
                            }
                        }
                    }
                    else
                    {
                        if (!door.FacingFlipped)
                        {
                            if (door.HandFlipped)
                            {
                                extractedDoorOpening.Handing = "RH";
                            }
                            else
                            {
                                extractedDoorOpening.Handing = "LH";
                            }
                        }
                        else
                        {
                            if (door.HandFlipped)
                            {
                                extractedDoorOpening.Handing = "LHR";
                            }
                            else
                            {
                                extractedDoorOpening.Handing = "RHR";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("Error determining Handing for element", ex);
                }
                #endregion

                // Distinct drops repeats by Parameter equality before flattening. Type parameters
                // go first and instance parameters after.
                extractedDoorOpening.Parameters = ExtractParameterMapData(doc, doorTypeParamList.Distinct().ToList(), foundElementParamList.Distinct().ToList());

                // Synthetic entries are appended only when extraction produced at least one
                // parameter. The project-named text parameters and Handing carry id -1, while the
                // room entries carry the room's ElementID and name. FromRoom and ToRoom are
                // dereferenced here, which relies on ExtractRoomsFromPhases having filled them.
                if (extractedDoorOpening.Parameters?.Count > 0)
                {
                    extractedDoorOpening.Parameters.Add(new renrara.Revit.ObjectLite.ParameterData(ObjectLite.ParameterType.Text, proj.HardwareSetParameterName, -1, extractedDoorOpening.HardwareSetNo));
                    extractedDoorOpening.Parameters.Add(new renrara.Revit.ObjectLite.ParameterData(ObjectLite.ParameterType.Text, proj.IronmongeryParameterName, -1, extractedDoorOpening.DoorIronmongery));
                    extractedDoorOpening.Parameters.Add(new renrara.Revit.ObjectLite.ParameterData(ObjectLite.ParameterType.Text, "renrara Comments", -1, extractedDoorOpening.Comments));
                    extractedDoorOpening.Parameters.Add(new renrara.Revit.ObjectLite.ParameterData(ObjectLite.ParameterType.Room, "FromRoom", extractedDoorOpening.FromRoom.ElementID, extractedDoorOpening.FromRoom.Name));
                    extractedDoorOpening.Parameters.Add(new renrara.Revit.ObjectLite.ParameterData(ObjectLite.ParameterType.Room, "ToRoom", extractedDoorOpening.ToRoom.ElementID, extractedDoorOpening.ToRoom.Name));
                    extractedDoorOpening.Parameters.Add(new renrara.Revit.ObjectLite.ParameterData(ObjectLite.ParameterType.Room, "Handing", -1, extractedDoorOpening.Handing));
                }

                return extractedDoorOpening;
            }
            catch (Exception ex)
            {
                // The log includes the element name, its unique id and whatever the partly built
                // opening's ToString gives, and then null is returned.
                RevitLogger.Log($"ExtractFromElement({foundElement?.Name}, {foundElement?.UniqueId})\nEXTRA: [{(extractedDoorOpening != null ? extractedDoorOpening.ToString() : null)}]", ex);
                return null;
            }
        }


        /// <summary>
        /// Flattens a parameter list into ParameterData entries. Each entry starts as Text with the
        /// parameter's name and id, and its value is the string form of ExtractParameterValue, with
        /// doubles as display text. For an element id parameter, the referenced element is loaded
        /// and its instance and type parameters are read through the static caches. Their flattened
        /// values become InnerParameters, recursing through ExtractParameterMapData. A failing
        /// parameter is logged and skipped; a failure outside the loop returns null.
        /// </summary>
        public static renrara.Revit.ObjectLite.Parameters ExtractParameterValues(Document doc, List<Parameter> paramList)
        {
            try
            {
                renrara.Revit.ObjectLite.Parameters returnSet = new renrara.Revit.ObjectLite.Parameters();

                // A null list is treated as empty, which returns an empty set.
                if (paramList == null)
                    paramList = new List<Parameter>();

                foreach (Parameter param in paramList)
                {
                    try
                    {

                        if (param == null)
                        {
                            continue;
                        }

                        renrara.Revit.ObjectLite.ParameterData foundParameter = new renrara.Revit.ObjectLite.ParameterData(ObjectLite.ParameterType.Text, param?.Definition?.Name, param.Id.IntegerValue, "");

                        var result = ExtractParameterValue(new List<Parameter>() { param });
                        string paramValue = string.Empty;
                        if (result != null)
                            paramValue = Convert.ToString(result);

                        // Only ElementId storage with a non-empty value reaches this branch. An
                        // unset id comes back as 0, and its string "0" still enters the branch.
                        if (!string.IsNullOrEmpty(paramValue) && param.StorageType == StorageType.ElementId)
                        {
                            if (crazyLogging) RevitLogger.Log("Parameter Storage type is ElementId");
                            // The entry is marked Room for every element id reference, whatever
                            // the referenced element's category.
                            foundParameter.ParameterType = ObjectLite.ParameterType.Room;

                            Element elem = doc.GetElement(new ElementId(Convert.ToInt32(paramValue)));

                            if (elem != null)
                            {
                                List<Parameter> elementParametersList = new List<Parameter>();
                                // The category cache is reused only when the owning element of its
                                // first parameter is this element. Otherwise this element's
                                // non-null parameters are read and replace the cache entry for
                                // that category.
                                if (ElementParams.ContainsKey(elem.Category) && ElementParams[elem.Category].FirstOrDefault()?.Element?.Id == elem.Id)
                                {
                                    elementParametersList = ElementParams[elem.Category];
                                }
                                else
                                {
                                    foreach (Parameter elemParam in elem.Parameters)
                                    {
                                        if (elemParam != null)
                                        {
                                            elementParametersList.Add(elemParam);
                                        }
                                    }
                                    ElementParams[elem.Category] = elementParametersList;
                                }

                                List<Parameter> innerTypeParametersList = new List<Parameter>();
                                ElementId lInnerHostTypeElementID = elem.GetTypeId();
                                if (lInnerHostTypeElementID != null)
                                {
                                    // Type parameters are read from the type element once per type
                                    // id and kept in TypeParams. A type id with no element leaves
                                    // the list empty and caches nothing, so the next call tries
                                    // again.
                                    if (TypeParams.ContainsKey(lInnerHostTypeElementID.IntegerValue))
                                    {
                                        innerTypeParametersList = TypeParams[lInnerHostTypeElementID.IntegerValue];
                                    }
                                    else
                                    {
                                        Element lInnerHostTypeElement = doc.GetElement(lInnerHostTypeElementID);

                                        if (lInnerHostTypeElement != null)
                                        {
                                            foreach (Parameter elemParam in lInnerHostTypeElement.Parameters)
                                            {
                                                if (elemParam != null)
                                                {
                                                    innerTypeParametersList.Add(elemParam);
                                                }
                                            }
                                            TypeParams.Add(lInnerHostTypeElementID.IntegerValue, innerTypeParametersList);
                                        }
                                    }

                                    // Flattened type values are also cached per type id; the first
                                    // time, ExtractParameterValues recurses on the type list.
                                    if (TypeParamValues.ContainsKey(lInnerHostTypeElementID.IntegerValue))
                                    {
                                        foundParameter.InnerParameters = TypeParamValues[lInnerHostTypeElementID.IntegerValue];
                                    }
                                    else
                                    {
                                        var lInnerTypeParamValues = ExtractParameterValues(doc, innerTypeParametersList);
                                        foundParameter.InnerParameters = lInnerTypeParamValues;
                                        TypeParamValues.Add(lInnerHostTypeElementID.IntegerValue, lInnerTypeParamValues);
                                    }
                                }

                                // InnerParameters is then set to the combined type and instance
                                // values from ExtractParameterMapData, replacing the value
                                // assigned just above.
                                foundParameter.InnerParameters = ExtractParameterMapData(doc, elementParametersList, innerTypeParametersList);
                            }
                        }

                        // Every non-null parameter that did not throw is added, including those
                        // with an empty value.
                        foundParameter.ParameterValue = paramValue;
                        returnSet.Add(foundParameter);
                    }
                    catch (Exception ex)
                    {
                        RevitLogger.Log("Getting Parameter Data", ex);
                    }
                }

                return returnSet;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Getting Element Parameter Data", ex);
                return null;
            }
        }

        /// <summary>
        /// Extracts Parameter Data
        /// </summary>
        public static renrara.Revit.ObjectLite.Parameters ExtractParameterMapData(Document doc, List<Parameter> doorTypeElementParamList, List<Parameter> foundElementParamList)
        {
            // Concatenates the flattened type parameters, then the instance parameters, into one
            // set, treating null lists as empty. If either ExtractParameterValues call returns
            // null, AddRange throws, and the catch returns an empty set instead of a partial one.
            try
            {
                renrara.Revit.ObjectLite.Parameters returnSet = new renrara.Revit.ObjectLite.Parameters();
                if (doorTypeElementParamList == null)
                    doorTypeElementParamList = new List<Parameter>();
                returnSet.AddRange(ExtractParameterValues(doc, doorTypeElementParamList));

                if (foundElementParamList == null)
                    foundElementParamList = new List<Parameter>();
                returnSet.AddRange(ExtractParameterValues(doc, foundElementParamList));

                return returnSet;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ExtractParameterMapData()", ex);
                return new renrara.Revit.ObjectLite.Parameters();
            }
        }

        /// <summary>
        /// Replaces a Frame's material id with names and returns the same object. An empty or null
        /// material leaves the frame unchanged. Otherwise the name of the element with that id is
        /// stored. If that element reports material ids of its own, their names joined by commas
        /// replace it; for example, "Oak" and "Steel" give "Oak,Steel". A non-numeric id or any
        /// lookup failure is logged, and the frame is returned as it stands.
        /// </summary>
        internal static renrara.Revit.ObjectLite.Frame GetFrameDetail(Document doc, renrara.Revit.ObjectLite.Frame workingFrame)
        {
            try
            {
                renrara.Revit.ObjectLite.Frame returnValue = workingFrame;

                if (workingFrame == null || string.IsNullOrEmpty(workingFrame.FrameMaterial))
                {

                }
                else
                {
                    try
                    {


                        Element frameMaterial = doc.GetElement(new ElementId(Convert.ToInt32(workingFrame.FrameMaterial)));

                        if (frameMaterial == null)
                        {

                        }
                        else
                        {
                            returnValue.FrameMaterial = frameMaterial.Name;

                            List<ElementId> materialIds = new List<ElementId>(frameMaterial.GetMaterialIds(false));

                            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

                            foreach (ElementId matID in materialIds)
                            {
                                Element material = doc.GetElement(matID);
                                if (material != null)
                                {
                                    stringBuilder.AppendFormat("{0},", material.Name);
                                }
                            }

                            if (stringBuilder.Length > 0)
                            {
                                // Drops the trailing comma left by the "{0}," format.
                                stringBuilder = stringBuilder.Remove(stringBuilder.Length - 1, 1);
                                if (returnValue != null)
                                {
                                    returnValue.FrameMaterial = stringBuilder.ToString();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        RevitLogger.Log("Unable to retrieve Frame Material Details", ex);
                        return returnValue;
                    }
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("FrameTask", ex);
                return workingFrame;
            }
        }

        /// <summary>
        /// Polls a task every 10 ms until it has run to completion. It stops early when the status
        /// is anything other than Running, such as Faulted, Canceled or not yet started, or once
        /// the elapsed count reaches maxWait. With the default 10000 that is 1000 sleeps, about ten
        /// seconds. It blocks the calling thread and reports nothing about why it returned.
        /// </summary>
        static void WaitForTask(Task task, int maxWait = 10000)
        {
            int expired = 0;
            while (task.Status != TaskStatus.RanToCompletion)
            {
                if (task.Status != TaskStatus.RanToCompletion && task.Status != TaskStatus.Running)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10);
                expired += 10;
                if (expired == maxWait)
                {
                    break;
                }
            }
        }

        #region Extract from Room

        /// <summary>
        /// Sets FromRoom and ToRoom by walking the document phases in order. A phase giving both
        /// rooms sets them and stops the loop. A phase giving one room fills that side, and a later
        /// phase can overwrite it. The loop also stops once both sides are filled, even from
        /// different phases. Sides still empty at the end become "Outside" with ElementID -1, the
        /// marker the handing code checks. Exceptions outside the phase loop are logged and can
        /// leave the rooms null.
        /// </summary>
        static void ExtractRoomsFromPhases(Document doc, FamilyInstance door, ref Opening result)
        {
            try
            {
                // Clearing first means the result comes only from this call's phase lookups.
                result.FromRoom = null;
                result.ToRoom = null;

                // An empty phase list only logs; the loop does nothing and the defaults below
                // apply.
                if (doc.Phases.IsEmpty)
                {
                    if (crazyLogging) RevitLogger.DebugInfo("Document Phases are empty...");
                }

                foreach (Phase checkPhase in doc.Phases)
                {
                    if (checkPhase == null)
                    {
                        if (crazyLogging) RevitLogger.DebugInfo("Phase is null");
                        continue;
                    }
                    else
                    {
                        try
                        {
                            if (crazyLogging) RevitLogger.DebugInfo($"Checking Phase [{checkPhase.Name}] for data.");
                            Room fromRoom = door.get_FromRoom(checkPhase);
                            Room toRoom = door.get_ToRoom(checkPhase);

                            if (fromRoom == null && crazyLogging)
                            {
                                RevitLogger.DebugInfo($"From room is null in [{checkPhase.Name}]");
                            }
                            if (toRoom == null && crazyLogging)
                            {
                                RevitLogger.DebugInfo($"To room is null in [{checkPhase.Name}]");
                            }
                            if (fromRoom != null && toRoom != null)
                            {
                                if (crazyLogging)
                                {
                                    RevitLogger.DebugInfo($"From and To room is not null in [{checkPhase.Name}]");
                                    RevitLogger.DebugInfo($"From {fromRoom.Name} - {fromRoom.Id.IntegerValue} - {fromRoom.UniqueId}");
                                    RevitLogger.DebugInfo($"To {toRoom.Name} - {toRoom.Id.IntegerValue} - {toRoom.UniqueId}");
                                }
                                result.FromRoom = new BaseElement(fromRoom.Name, fromRoom.Id.IntegerValue, fromRoom.UniqueId);
                                result.ToRoom = new BaseElement(toRoom.Name, toRoom.Id.IntegerValue, toRoom.UniqueId);
                                break;
                            }
                            else if (fromRoom != null)
                            {

                                if (crazyLogging)
                                {
                                    RevitLogger.DebugInfo($"From room is not null in [{checkPhase.Name}]");
                                    RevitLogger.DebugInfo($"From {fromRoom.Name} - {fromRoom.Id.IntegerValue} - {fromRoom.UniqueId}");
                                }
                                result.FromRoom = new BaseElement(fromRoom.Name, fromRoom.Id.IntegerValue, fromRoom.UniqueId);
                            }
                            else if (toRoom != null)
                            {
                                if (crazyLogging)
                                {
                                    RevitLogger.DebugInfo($"To room is not null in [{checkPhase.Name}]");
                                    RevitLogger.DebugInfo($"To {toRoom.Name} - {toRoom.Id.IntegerValue} - {toRoom.UniqueId}");
                                }
                                result.ToRoom = new BaseElement(toRoom.Name, toRoom.Id.IntegerValue, toRoom.UniqueId);
                            }

                            if (result.FromRoom != null && result.ToRoom != null)
                            {
                                if (crazyLogging) RevitLogger.DebugInfo($"Data found for both to and from room! Breaking loop...");
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing phase fills any missing side with "Outside" at once. The
                            // loop continues, and the next phase can still replace either side
                            // before the both-filled check stops it.
                            RevitLogger.Log("GetRoomsFromPhases", ex);

                            if (result.FromRoom == null)
                            {
                                result.FromRoom = new BaseElement()
                                {
                                    Name = "Outside",
                                    ElementID = -1
                                };
                            }
                            if (result.ToRoom == null)
                            {
                                result.ToRoom = new BaseElement()
                                {
                                    Name = "Outside",
                                    ElementID = -1
                                };
                            }
                        }
                    }
                }

                // These defaults leave UniqueId unset, unlike the "Outside" element from SetRoom,
                // which passes an empty string.
                if (result.FromRoom == null || result.ToRoom == null)
                {
                    if (result.FromRoom == null)
                    {
                        result.FromRoom = new BaseElement()
                        {
                            Name = "Outside",
                            ElementID = -1
                        };
                        if (crazyLogging) RevitLogger.DebugInfo($"From room is null after all phases - defaulting to Outside.");
                    }
                    if (result.ToRoom == null)
                    {
                        result.ToRoom = new BaseElement()
                        {
                            Name = "Outside",
                            ElementID = -1
                        };
                        if (crazyLogging) RevitLogger.DebugInfo($"To room is null after all phases - defaulting to Outside.");
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ExtractRoomsFromPhases", ex);
            }
        }        

        /// <summary>
        /// Applies the project's column mappings to an opening. It then reads Width, Height,
        /// Thickness and Area into a Measurement and converts them from Revit internal units to
        /// millimetres through reflection. is2022 chooses between the pre-2022 DisplayUnitType path
        /// and the ForgeTypeId path. Converted values are rounded to two places and written as
        /// strings into result.Measurements. A null opening, door or project throws and is logged.
        /// A missing unit type returns early, which skips the Area fallback at the end.
        /// </summary>
        static void ApplyMappedParametersToElement(renrara.Revit.ObjectLite.Project proj, FamilyInstance door, List<Parameter> doorTypeElementParamList, bool is2022, ref Opening result)
        {
            try
            {
                if (result == null)
                {
                    throw new Exception("Opening is null - unable to apply mapped parameters to element.");
                }

                if (door == null)
                {
                    throw new Exception("Family Instance of Door is null - unable to apply mapped parameters to element.");
                }

                if (proj == null)
                {
                    throw new Exception("Project is null - unable to apply mapped parameters to element.");
                }

                List<Parameter> allDoorParams = new List<Parameter>();

                // GetOrderedParameters gives the instance parameters in the order Revit shows
                // them. When names repeat, the later lookups use the earlier parameter, because
                // only the first match is converted.
                allDoorParams = new List<Parameter>(door.GetOrderedParameters());

                // Property lookup uses reflection over the public properties of Opening and
                // Measurement, inherited ones included.
                List<PropertyInfo> allOpenings = new List<PropertyInfo>(typeof(Opening).GetProperties());
                List<PropertyInfo> allMeasures = new List<PropertyInfo>(typeof(Measurement).GetProperties());

                foreach (Excel.renraraContent mapping in proj.Layout.Contents)
                {
                    try
                    {

                        // Mappings that name a set method are skipped here.
                        if (!string.IsNullOrEmpty(mapping.SetMethodName))
                        {
                            continue;
                        }

                        // The target property matches MapsToProperty ignoring case. The
                        // ParameterMap matches when its ExportParameterName equals the
                        // ColumnHeader after lowering case and removing spaces, so "Fire Rating"
                        // matches "FireRating". Values are taken with doubles as display text.
                        PropertyInfo openingProp = allOpenings.Find(match => match.Name.ToLower() == mapping.MapsToProperty.ToLower());

                        ParameterMap map = proj.ParameterMapping.Find(match => match.ExportParameterName.ToLower().Replace(" ", "") == mapping.ColumnHeader.ToLower().Replace(" ", ""));

                        if (openingProp != null && map != null)
                        {
                            ApplyMappedParameters(allDoorParams, doorTypeElementParamList, proj, openingProp, map.ExportParameterName, ref result, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        RevitLogger.Log("ApplyMappedParameters", ex);
                    }
                }

                Measurement measures = new Measurement();

                try
                {
                    // Measurements are read with doubleAsString false, so numeric values stay in
                    // internal units for the conversion below. The Measurement properties are
                    // found by lowercase name, and the ParameterMap entries by the fixed export
                    // names.
                    ApplyMappedParameters(allDoorParams, doorTypeElementParamList, proj, allMeasures.Find(match => match.Name.ToLower() == "width"), "Width", ref measures, false);
                    ApplyMappedParameters(allDoorParams, doorTypeElementParamList, proj, allMeasures.Find(match => match.Name.ToLower() == "height"), "Height", ref measures, false);
                    ApplyMappedParameters(allDoorParams, doorTypeElementParamList, proj, allMeasures.Find(match => match.Name.ToLower() == "thickness"), "Thickness", ref measures, false);
                    ApplyMappedParameters(allDoorParams, doorTypeElementParamList, proj, allMeasures.Find(match => match.Name.ToLower() == "area"), "Area", ref measures, false);
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("Error retrieving Measurements", ex);
                }

                #region convert internal revit units to SI Units
                if (!is2022)
                {
                    try
                    {
                        // The DisplayUnitType type is looked up once by name among RevitAPI's
                        // types. The Autodesk.Revit.DB full name is preferred, and otherwise the
                        // first type with that short name is used. If no such type exists, the
                        // whole method returns.
                        if (Pre2022DisplayUnitType == null)
                        {
                            var lDisplayUnitTypeTypes = new List<Type>(Assembly.Load(Assembly.ReflectionOnlyLoad("RevitAPI").FullName)
                                .GetTypes().Where(type => type.Name == "DisplayUnitType"));
                            if (lDisplayUnitTypeTypes.Count == 0)
                                return;

                            var lFindTypes = lDisplayUnitTypeTypes.Find(match => match.FullName == "Autodesk.Revit.DB.DisplayUnitType");
                            if (lFindTypes == null)
                            {
                                Pre2022DisplayUnitType = lDisplayUnitTypeTypes[0];
                            }
                            else
                            {
                                Pre2022DisplayUnitType = lFindTypes;
                            }
                        }

                        // Picks the ConvertFromInternalUnits overload that takes a double and that
                        // enum. Each conversion is built as an expression calling it with the
                        // value and the DUT_MILLIMETERS member parsed from the enum type.
                        MethodInfo convertFromInternalUnits = typeof(UnitUtils).GetMethod("ConvertFromInternalUnits", new[] { typeof(double), Pre2022DisplayUnitType });

                        var pConvertFromInternalUnits = convertFromInternalUnits.GetParameters();

                        // Conversion is attempted only when the chosen overload has exactly two
                        // parameters; otherwise the mismatch is logged.
                        if (pConvertFromInternalUnits.Length == 2)
                        {
                            var wblocks = Expression.Block(
                                Expression.Call(null, convertFromInternalUnits, Expression.Constant(measures.Width), Expression.Constant(Enum.Parse(pConvertFromInternalUnits[1].ParameterType, "DUT_MILLIMETERS")))
                            );
                            var hblocks = Expression.Block(
                                Expression.Call(null, convertFromInternalUnits, Expression.Constant(measures.Height), Expression.Constant(Enum.Parse(pConvertFromInternalUnits[1].ParameterType, "DUT_MILLIMETERS")))
                            );
                            var thblocks = Expression.Block(
                                Expression.Call(null, convertFromInternalUnits, Expression.Constant(measures.Thickness), Expression.Constant(Enum.Parse(pConvertFromInternalUnits[1].ParameterType, "DUT_MILLIMETERS")))
                            );
                            var ablocks = Expression.Block(
                                Expression.Call(null, convertFromInternalUnits, Expression.Constant(measures.Area), Expression.Constant(Enum.Parse(pConvertFromInternalUnits[1].ParameterType, "DUT_MILLIMETERS")))
                            );

                            // Each measurement is compiled and invoked in its own try, so one
                            // failing conversion is logged without stopping the others. Results
                            // are rounded to two decimals and stored as strings on
                            // result.Measurements.
                            try
                            {
                                var wRes = Expression.Lambda<Func<double>>(
                                    wblocks
                                ).Compile()();
                                result.Measurements.Width = Math.Round(wRes, 2).ToString();
                            }
                            catch (Exception ex)
                            {
                                RevitLogger.Log("!2022 Conversion Width", ex);
                            }

                            try
                            {
                                var wRes = Expression.Lambda<Func<double>>(
                                    hblocks
                                ).Compile()();
                                result.Measurements.Height = Math.Round(wRes, 2).ToString();
                            }
                            catch (Exception ex)
                            {
                                RevitLogger.Log("!2022 Conversion Height", ex);
                            }

                            try
                            {
                                var wRes = Expression.Lambda<Func<double>>(
                                    thblocks
                                ).Compile()();
                                result.Measurements.Thickness = Math.Round(wRes, 2).ToString();
                            }
                            catch (Exception ex)
                            {
                                RevitLogger.Log("!2022 Conversion Thickness", ex);
                            }

                            try
                            {
                                var wRes = Expression.Lambda<Func<double>>(
                                    ablocks
                                ).Compile()();
                                result.Measurements.Area = Math.Round(wRes, 2).ToString();
                            }
                            catch (Exception ex)
                            {
                                RevitLogger.Log("!2022 Conversion Area", ex);
                            }
                        }
                        else
                        {
                            RevitLogger.Log("ConvertFromInternalUnits() has more than 2 parameters");
                        }

                    }
                    catch (Exception ex)
                    {
                        RevitLogger.Log("Error finding convert method", ex);
                    }
                }
                else
                {
                    // The ForgeTypeId type is found the same way. In that first pass,
                    // UnitUtils.GetAllUnits is called through an expression, and the first unit
                    // whose TypeId contains "millimeters" is kept. Both values stay cached, so the
                    // unit search runs once per session.
                    if (TypeForgeTypeID == null)
                    {
                        var lDisplayUnitTypeTypes = new List<Type>(Assembly.Load(Assembly.ReflectionOnlyLoad("RevitAPI").FullName)
                                .GetTypes().Where(type => type.Name == "ForgeTypeId"));
                        if (lDisplayUnitTypeTypes.Count == 0)
                            return;

                        var lFindTypes = lDisplayUnitTypeTypes.Find(match => match.FullName == "Autodesk.Revit.DB.ForgeTypeId");
                        if (lFindTypes == null)
                        {
                            TypeForgeTypeID = lDisplayUnitTypeTypes[0];
                        }
                        else
                        {
                            TypeForgeTypeID = lFindTypes;
                        }

                        MethodInfo getAllUnits = typeof(UnitUtils).GetMethod("GetAllUnits");
                        IList lGetAllUnits = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(TypeForgeTypeID));

                        var units = Expression.Block(
                            Expression.Call(null, getAllUnits)
                        );
                        try
                        {
                            foreach (dynamic lItem in (IList)Expression.Lambda<Func<dynamic>>(
                                units
                            ).Compile()())
                            {
                                if (lItem.TypeId.Contains("millimeters"))
                                {
                                    Revit2022Millimetres = lItem;
                                    break;
                                }
                            }
                        }
                        catch (Exception lEx)
                        {
                            RevitLogger.Log("2022 Getting Units", lEx);
                        }
                    }

                    // Prefers the ForgeTypeId overload, then one taking a string. If neither
                    // exists, the method returns without converting and without the Area fallback.
                    var thisMethod = typeof(UnitUtils).GetMethod("ConvertFromInternalUnits", new[] { typeof(double), TypeForgeTypeID });
                    if(thisMethod == null)
                    {
                        thisMethod = typeof(UnitUtils).GetMethod("ConvertFromInternalUnits", new[] { typeof(double), typeof(string) });
                    }
                    if(thisMethod == null)
                    {
                        return;
                    }

                    var pConvertFromInternalUnits = thisMethod.GetParameters();

                    if (pConvertFromInternalUnits.Length == 2)
                    {
                        // For each value, a new unit argument is built by invoking the parameter
                        // type's string constructor with the cached millimetre unit's TypeId.
                        var lblocks = Expression.Block(
                            Expression.Call(null, thisMethod, Expression.Constant(measures.Width), Expression.Constant(
                                ((ConstructorInfo)((Type)pConvertFromInternalUnits[1].ParameterType).GetConstructor(new Type[] { typeof(string) })).Invoke(new object[1] { ((dynamic)Revit2022Millimetres).TypeId })))
                        );
                        var hblocks = Expression.Block(
                            Expression.Call(null, thisMethod, Expression.Constant(measures.Height), Expression.Constant(
                                ((ConstructorInfo)((Type)pConvertFromInternalUnits[1].ParameterType).GetConstructor(new Type[] { typeof(string) })).Invoke(new object[1] { ((dynamic)Revit2022Millimetres).TypeId })))
                        );
                        var thblocks = Expression.Block(
                            Expression.Call(null, thisMethod, Expression.Constant(measures.Thickness), Expression.Constant(
                                ((ConstructorInfo)((Type)pConvertFromInternalUnits[1].ParameterType).GetConstructor(new Type[] { typeof(string) })).Invoke(new object[1] { ((dynamic)Revit2022Millimetres).TypeId })))
                        );
                        var ablocks = Expression.Block(
                            Expression.Call(null, thisMethod, Expression.Constant(measures.Area), Expression.Constant(
                                ((ConstructorInfo)((Type)pConvertFromInternalUnits[1].ParameterType).GetConstructor(new Type[] { typeof(string) })).Invoke(new object[1] { ((dynamic)Revit2022Millimetres).TypeId })))
                        );

                        try
                        {
                            var wRes = Expression.Lambda<Func<double>>(
                                lblocks
                            ).Compile()();
                            result.Measurements.Width = Math.Round(wRes, 2).ToString();
                        }
                        catch (Exception ex)
                        {
                            RevitLogger.Log("!2022 Conversion Width", ex);
                        }

                        try
                        {
                            var wRes = Expression.Lambda<Func<double>>(
                                hblocks
                            ).Compile()();
                            result.Measurements.Height = Math.Round(wRes, 2).ToString();
                        }
                        catch (Exception ex)
                        {
                            RevitLogger.Log("!2022 Conversion Height", ex);
                        }

                        try
                        {
                            var wRes = Expression.Lambda<Func<double>>(
                                thblocks
                            ).Compile()();
                            result.Measurements.Thickness = Math.Round(wRes, 2).ToString();
                        }
                        catch (Exception ex)
                        {
                            RevitLogger.Log("!2022 Conversion Thickness", ex);
                        }

                        try
                        {
                            var wRes = Expression.Lambda<Func<double>>(
                                ablocks
                            ).Compile()();
                            result.Measurements.Area = Math.Round(wRes, 2).ToString();
                        }
                        catch (Exception ex)
                        {
                            RevitLogger.Log("!2022 Conversion Area", ex);
                        }
                    }
                    else
                    {
                        RevitLogger.Log("ConvertFromInternalUnits() has more than 2 parameters");
                    }
                }

                // When Area is still empty, it is derived as Height times Width divided by 10 and
                // formatted N2. For example, 2000 and 900 give 1800000 / 10, shown as "180,000.00"
                // with the current culture's separators. Sizes that do not parse are silently
                // ignored.
                if(string.IsNullOrEmpty(result.Measurements.Area))
                {
                    try
                    {
                        result.Measurements.Area = ((Convert.ToDouble(result.Measurements.Height) * Convert.ToDouble(result.Measurements.Width)) / 10).ToString("N2");
                    }
                    catch
                    {

                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ApplyMappedParametersToElement()", ex);
                return;
            }
        }

        /// <summary>
        /// Sets one property on result from the Revit parameter mapped to exportParameterName. The
        /// map must exist and name a Revit parameter, and the property must be non-null. Instance
        /// parameters are searched first: by RevitParameterID when it is non-zero, with a
        /// case-insensitive name fallback, otherwise by name alone. The type parameters are
        /// searched the same way only when the instance search finds nothing. A non-null value is
        /// set through reflection; a value of the wrong type makes SetValue throw, which is logged.
        /// </summary>
        static void ApplyMappedParameters<T>(List<Parameter> allDoorParams, List<Parameter> doorTypeElementParamList, renrara.Revit.ObjectLite.Project proj, PropertyInfo openingProp, string exportParameterName, ref T result, bool doubleAsString = false)
        {
            try
            {

                ParameterMap map = proj.ParameterMapping.Find(match => match.ExportParameterName.Equals(exportParameterName, StringComparison.OrdinalIgnoreCase));

                if (map == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(map.RevitParameterName))
                {
                    return;
                }

                if (openingProp == null)
                {
                    return;
                }


                IList<Parameter> foundResult = null;
                if (map.RevitParameterID != 0)
                {
                    foundResult = allDoorParams.FindAll(match => match.Id.IntegerValue == map.RevitParameterID);

                    if (foundResult == null || foundResult.Count == 0)
                    {
                        foundResult = allDoorParams.FindAll(match => match.Definition.Name.ToLower() == map.RevitParameterName.ToLower());

                    }
                }
                else
                {
                    foundResult = allDoorParams.FindAll(match => match.Definition.Name.ToLower() == map.RevitParameterName.ToLower());
                }

                // A successful set returns at once. A failing set is logged and also returns, so
                // the type list is not tried in either case.
                if (foundResult != null && foundResult.Count > 0)
                {
                    try
                    {
                        object realValue = ExtractParameterValue(foundResult, doubleAsString);

                        if (realValue != null)
                        {
                            openingProp.SetValue(result, realValue);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        RevitLogger.Log($"ApplyMappedParameters({exportParameterName})-SetValue({foundResult[0]?.Definition?.Name})", ex);
                        return;
                    }
                }

                if (foundResult == null || foundResult.Count == 0)
                {
                    if (map.RevitParameterID != 0)
                    {
                        foundResult = doorTypeElementParamList.FindAll(match => match.Id.IntegerValue == map.RevitParameterID);

                        if (foundResult == null || foundResult.Count == 0)
                        {
                            foundResult = doorTypeElementParamList.FindAll(match => match.Definition.Name.ToLower() == map.RevitParameterName.ToLower());
                        }
                    }
                    else
                    {
                        foundResult = doorTypeElementParamList.FindAll(match => match.Definition.Name.ToLower() == map.RevitParameterName.ToLower());
                    }
                }

                if (foundResult != null && foundResult.Count > 0)
                {
                    object realValue = ExtractParameterValue(foundResult, doubleAsString);

                    if (realValue != null)
                    {
                        openingProp.SetValue(result, realValue);
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log($"ApplyMappedParameters({exportParameterName})", ex);
            }
        }

        /// <summary>
        /// Converts the first parameter of the list by storage type and ignores any others. Unset
        /// doubles and element ids give int 0, unset strings give "", and an Integer is read
        /// without a HasValue check. Doubles come back as AsValueString display text when
        /// extractDoubleAsString is true, and otherwise as AsDouble in internal units. Element ids
        /// come back as their IntegerValue. StorageType.None, an unknown type or an exception
        /// return a plain new object(); callers that cast this to T end up with default(T) through
        /// their own catch.
        /// </summary>
        static object ExtractParameterValue(IList<Parameter> param, bool extractDoubleAsString = true)
        {
            try
            {
                if (param == null || param.Count == 0)
                {
                    return null;
                }

                switch (param[0].StorageType)
                {
                    case StorageType.Double:
                        {
                            if (!param[0].HasValue)
                            {
                                return 0;
                            }
                            if (extractDoubleAsString)
                            {
                                return param[0].AsValueString();
                            }
                            return param[0].AsDouble();
                        }

                    case StorageType.ElementId:
                        {
                            if (!param[0].HasValue)
                            {
                                return 0;
                            }
                            return param[0].AsElementId().IntegerValue;
                        }

                    case StorageType.Integer:
                        {
                            return param[0].AsInteger();
                        }

                    case StorageType.String:
                        {
                            if (!param[0].HasValue)
                            {
                                return string.Empty;
                            }
                            return param[0].AsString();
                        }
                    case StorageType.None:
                        {
                            //ignore this case!
                            return new object();
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ExtractParameterValue()", ex);
            }
            return new object();
        }

        #endregion
    }
}
