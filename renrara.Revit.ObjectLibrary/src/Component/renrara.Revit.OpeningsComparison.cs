using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Exceptions;

namespace renrara.Revit.ObjectLibrary.Component
{
    using Opening = renrara.Revit.ObjectLite.Opening;

    /// <summary>
    /// Compares two opening documents for changes and builds the difference results.
    /// </summary>
    public class OpeningsComparison
    {

        public OpeningsComparison()
        {
            NewOpenings = new List<Opening>();
            UpdatedOpenings = new List<Opening>();
            RemovedOpenings = new List<Opening>();
            UpdatedDetails = new Dictionary<string, List<string>>();
        }

        public OpeningsComparison(ObjectLite.OpeningsDocument current, ObjectLite.OpeningsDocument newDoc) : this()
        {
            CurrentDocument = current;
            NewDocument = newDoc;
        }

        /// <summary>
        /// The current document
        /// </summary>
        public ObjectLite.OpeningsDocument CurrentDocument { get; set; }

        /// <summary>
        /// The new document to compare
        /// </summary>
        public ObjectLite.OpeningsDocument NewDocument { get; set; }

        /// <summary>
        /// The new openings when compared to the current document
        /// </summary>
        public List<Opening> NewOpenings { get; set; }

        /// <summary>
        /// The updated openings when compared to the current document
        /// </summary>
        public List<Opening> UpdatedOpenings { get; set; }

        /// <summary>
        /// The removed openings when compared to the current document
        /// </summary>
        public List<Opening> RemovedOpenings { get; set; }

        /// <summary>
        /// Openings keyed by GUID and populated lists of change differences between them
        /// </summary>
        public Dictionary<string, List<string>> UpdatedDetails { get; set; }

        /// <summary>
        /// Checks for changes in the documents - documents are checked on GUID so change the GUID to call them new.
        /// </summary>
        /// <returns></returns>
        public bool AreThereDifferences(List<Category> categories, Project project = null)
        {
            bool differencesFound = false;
            try
            {
                /*** CHECK NO DOCUMENTS */
                if (CurrentDocument == null)
                    return false;
                else if (CurrentDocument is null)
                    return false;

                if (NewDocument == null)
                    return false;
                else if (NewDocument is null)
                    return false;

                if (CurrentDocument != NewDocument)
                {
                    RevitLogger.Log("Documents are different");
                    /***CHECK NEW OR UPDATED ITEMS */
                    Opening currentOpeningMatch = null;
                    foreach (Opening checkOpening in (NewDocument as OpeningsDocument).GetOpenings(categories, project))
                    {
                        if (checkOpening == null)
                            continue;

                        currentOpeningMatch = CurrentDocument.Openings.Find(x => x.GUID == checkOpening.GUID);

                        /* PLUS */
                        if (currentOpeningMatch == null)
                        {
                            NewOpenings.Add(checkOpening);
                            differencesFound = true;
                        }
                        else
                        {
                            try
                            {
                                if (currentOpeningMatch is null)
                                    continue;

                                if (checkOpening is null)
                                    continue;

                                if (currentOpeningMatch != checkOpening)
                                {
                                    UpdatedOpenings.Add(checkOpening);
                                    UpdatedDetails.Add(currentOpeningMatch.GUID, Opening.GetChangeDetails(currentOpeningMatch, checkOpening));
                                    differencesFound = true;
                                }
                            }
                            catch(Exception e)
                            {
                                RevitLogger.Log("Comparing Openings for changes error", e);
                            }
                        }
                    }

                    /***CHECK REMOVED ITEMS */
                    foreach (Opening checkOpening in (CurrentDocument as OpeningsDocument).GetOpenings(categories, project))
                    {
                        if (checkOpening == null)
                            continue;

                        currentOpeningMatch = NewDocument.Openings.Find(x => x.GUID == checkOpening.GUID);
                        if (currentOpeningMatch == null)
                        {
                            RemovedOpenings.Add(checkOpening);
                            if (!UpdatedDetails.ContainsKey(checkOpening.GUID))
                                UpdatedDetails.Add(checkOpening.GUID, new List<string> { "This item has been removed from the project." });
                            else
                                UpdatedDetails[checkOpening.GUID].Add("This item has been removed from the project.");
                            differencesFound = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RevitLogger.Log("AreThereDifferences()", e);
            }

            return differencesFound;
        }

    }
}
