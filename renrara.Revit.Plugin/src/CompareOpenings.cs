/*
 * Shows a Revit project's openings beside an imported set in two list views, colours each row by
 * how a comparison classifies it, and lets the user filter the lists and cross-select rows. The
 * parameterised constructor fills the project list and creates six empty result documents.
 * ShowImportedOpenings must come after it: it fills the imported list, runs the comparison, and
 * sorts each matching row's Opening into the new, updated or removed documents while colouring the
 * row. Each fill method hands back a map from opening GUID to row index, which the form stores;
 * the colouring and the selection handler find rows only through these maps, so a map must be
 * replaced whenever its list is rebuilt. The context-menu handlers rebuild both lists from the
 * result documents, and two further static fillers group rows by Revit model group instead of by
 * category.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;

using DevExpress.XtraEditors;

using renrara.Revit;
using renrara.Revit.Plugin.Properties;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;

using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLibrary.Component;

using Color = System.Drawing.Color;
using Category = Autodesk.Revit.DB.Category;
using Level = Autodesk.Revit.DB.Level;
using Opening = renrara.Revit.ObjectLite.Opening;
using OpeningsDocument = renrara.Revit.ObjectLite.OpeningsDocument;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// A DevExpress form holding two side-by-side opening lists, a legend whose colours match the
    /// row colouring, a read-only difference box and OK/Cancel buttons. The same context menu is
    /// attached to the form, both lists and the difference box.
    /// </summary>
    internal class CompareOpenings : XtraForm
    {
        /// <summary>
        /// Owns the context menu and tooltip created with it in InitializeComponent, so Dispose
        /// releases them together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Receives one line per recorded difference for the selected GUID, or a fixed message when
        /// none is recorded.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtbDifferences;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblProjectOpenings;
        private System.Windows.Forms.Label lblImportOpenings;
        /// <summary>
        /// Project openings; each row is tagged with its Opening and located through
        /// GUIDIndexProjects.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        /// <summary>
        /// Imported openings, located through GUIDIndexImported; this list shares listView1's
        /// selection handler.
        /// </summary>
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.PictureBox pbProjectOpenings;
        private System.Windows.Forms.PictureBox pbImportOpenings;
        private System.Windows.Forms.ColumnHeader chMark;
        private System.Windows.Forms.ColumnHeader chTypeMark;
        private System.Windows.Forms.ColumnHeader chFromRoom;
        private System.Windows.Forms.ColumnHeader chToRoom;
        private System.Windows.Forms.ColumnHeader chLevel;
        private System.Windows.Forms.ColumnHeader chDoorMaterial;
        private System.Windows.Forms.ColumnHeader chWidth;
        private System.Windows.Forms.ColumnHeader chHeight;
        private System.Windows.Forms.ColumnHeader chThickness;
        private System.Windows.Forms.ColumnHeader chArea;
        private System.Windows.Forms.ColumnHeader chImportMark;
        private System.Windows.Forms.ColumnHeader chImportTypeMark;
        private System.Windows.Forms.ColumnHeader chImportFromRoom;
        private System.Windows.Forms.ColumnHeader chImportToRoom;
        private System.Windows.Forms.ColumnHeader chImportLevel;
        private System.Windows.Forms.ColumnHeader chImportDoorMaterial;
        private System.Windows.Forms.ColumnHeader chImportWidth;
        private System.Windows.Forms.ColumnHeader chImportHeight;
        private System.Windows.Forms.ColumnHeader chImportThickness;
        private System.Windows.Forms.ColumnHeader chImportArea;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ContextMenuStrip cmsProject;
        private System.Windows.Forms.ToolStripMenuItem displayAllOpeningsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayOnlyNewOpeningsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayOnlyUpdatedOpeningsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayOnlyRemovedOpeningsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayNewUpdatedRemovedOpeningsToolStripMenuItem;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip ttCompare;

        /// <summary>
        /// Sets up the controls and gives Comparer and both GUID maps empty values, so the maps are
        /// not null before any list is filled. The six result documents stay null until the
        /// parameterised constructor runs.
        /// </summary>
        public CompareOpenings()
        {
            InitializeComponent();

            Comparer = new OpeningsComparison();
            GUIDIndexImported = new Dictionary<string, int>();
            GUIDIndexProjects = new Dictionary<string, int>();

        }
        /// <summary>
        /// Maps an opening GUID to its row index in listView1. A rebuilt list has new indexes, so
        /// every rebuild replaces this map.
        /// </summary>
        public Dictionary<string, int> GUIDIndexProjects { get; set; }
        /// <summary>
        /// The same mapping for listView2; ShowImportedOpenings and the filter handlers replace it.
        /// </summary>
        public Dictionary<string, int> GUIDIndexImported { get; set; }
        public UIDocument RevitDoc { get; set; }
        public OpeningsDocument ProjectOpenings { get; set; }
        public OpeningsDocument ImportedOpenings { get; set; }
        /// <summary>
        /// Rebuilt from the two stored documents on each ShowImportedOpenings call; the selection
        /// handler reads its UpdatedDetails.
        /// </summary>
        public OpeningsComparison Comparer { get; set; }
        /// <summary>
        /// The six result documents hold Opening objects taken from list rows' Tag values, split by
        /// side and by outcome. ShowImportedOpenings clears and refills them, and the context-menu
        /// filters display them.
        /// </summary>
        public OpeningsDocument ProjectUpdated { get; set; }
        public OpeningsDocument ImportedUpdated { get; set; }
        public OpeningsDocument ProjectNew { get; set; }
        public OpeningsDocument ImportedNew { get; set; }
        public OpeningsDocument ProjectRemoved { get; set; }
        public OpeningsDocument ImportedRemoved { get; set; }
        /// <summary>
        /// Only ShowImportedOpenings sets this, and only to true, when the comparison finds
        /// differences. While it is false, the selection handler shows the fixed same-properties
        /// text and does not mirror the selection.
        /// </summary>
        public Boolean DifferencesExist { get; set; }
        /// <summary>
        /// Reads and writes the project list's caption text directly, so setting it changes the
        /// visible label.
        /// </summary>
        public string ProjectLabel
        {
            get
            {
                return this.lblProjectOpenings.Text;
            }

            set
            {
                this.lblProjectOpenings.Text = value;
            }
        }
        public string ImportedLabel
        {
            get
            {
                return this.lblImportOpenings.Text;
            }

            set
            {
                this.lblImportOpenings.Text = value;
            }
        }
        /// <summary>
        /// Passed to AreThereDifferences as its category argument on each comparison.
        /// </summary>
        public List<Category> CheckCategories { get; set; }

        /// <summary>
        /// Chains to the parameterless constructor for the controls, fills the project list grouped
        /// by category with group keys prefixed def, and stores its GUID map. It then creates the
        /// six empty result documents, all built with the project's details. ShowImportedOpenings
        /// clears and fills these, so it must be called only after this constructor.
        /// </summary>
        public CompareOpenings(UIDocument doc, OpeningsDocument projectOpenings, List<Category> checkCategories)
            : this()
        {
            RevitDoc = doc;
            ProjectOpenings = projectOpenings;
            Dictionary<string, int> guidIndexProjects;
            PopulateListViewItems(listView1, projectOpenings, out guidIndexProjects, "def");
            GUIDIndexProjects = guidIndexProjects;

            ProjectUpdated = new renrara.Revit.ObjectLibrary.OpeningsDocument(doc, projectOpenings.ProjectDetails, false);
            ProjectRemoved = new renrara.Revit.ObjectLibrary.OpeningsDocument(doc, projectOpenings.ProjectDetails, false);
            ProjectNew = new renrara.Revit.ObjectLibrary.OpeningsDocument(doc, projectOpenings.ProjectDetails, false);
            ImportedNew = new renrara.Revit.ObjectLibrary.OpeningsDocument(doc, projectOpenings.ProjectDetails, false);
            ImportedUpdated = new renrara.Revit.ObjectLibrary.OpeningsDocument(doc, projectOpenings.ProjectDetails, false);
            ImportedRemoved = new renrara.Revit.ObjectLibrary.OpeningsDocument(doc, projectOpenings.ProjectDetails, false);

            CheckCategories = checkCategories;
        }

        /// <summary>
        /// Stores the imported document and fills listView2 with group keys prefixed imp, then
        /// compares the project against the import. Each GUID the comparison reports is looked up
        /// in both maps. Where a row exists, its Tag Opening goes into the matching result document
        /// and the row is coloured like the legend. A GUID missing from a list is skipped for that
        /// side, so one outcome can mark rows in one list, in both or in neither.
        /// </summary>
        public void ShowImportedOpenings(OpeningsDocument importedDoc)
        {
            ImportedOpenings = importedDoc;

            Dictionary<string, int> guidIndexImported;
            PopulateListViewItems(listView2, importedDoc, out guidIndexImported, "imp");
            GUIDIndexImported = guidIndexImported;

            // The comparison is rebuilt from the stored documents on every call, replacing any
            // earlier one.
            Comparer = new OpeningsComparison(ProjectOpenings, ImportedOpenings);
            // Emptied first so that repeated calls, such as from Display all openings, do not add
            // the same Opening twice.
            ImportedNew.Openings.Clear();
            ImportedUpdated.Openings.Clear();
            ImportedRemoved.Openings.Clear();
            ProjectNew.Openings.Clear();
            ProjectUpdated.Openings.Clear();
            ProjectRemoved.Openings.Clear();

            // When no differences are found, the lists keep only the alternating shading, the
            // result documents stay empty and DifferencesExist keeps its previous value.
            if (Comparer.AreThereDifferences(CheckCategories, null))
            {
                // UpdatedDetails is keyed by GUID, and each value holds the difference lines shown
                // by the selection handler.
                foreach (var item in Comparer.UpdatedDetails)
                {
                    if (guidIndexImported.ContainsKey(item.Key))
                    {
                        // In all three passes the stored Opening is the row's own Tag rather than
                        // the comparison's object, so the filters later show the same instances
                        // the lists hold.
                        ImportedUpdated.Openings.Add((Opening)listView2.Items[guidIndexImported[item.Key]].Tag);
                        listView2.Items[guidIndexImported[item.Key]].BackColor = System.Drawing.Color.Orange;
                    }

                    if (GUIDIndexProjects.ContainsKey(item.Key))
                    {
                        ProjectUpdated.Openings.Add((Opening)listView1.Items[GUIDIndexProjects[item.Key]].Tag);
                        listView1.Items[GUIDIndexProjects[item.Key]].BackColor = System.Drawing.Color.Orange;
                    }
                }

                // Runs after the updated pass, so a GUID reported as both updated and new ends up
                // light green.
                foreach (Opening item in Comparer.NewOpenings)
                {
                    if (guidIndexImported.ContainsKey(item.GUID))
                    {
                        ImportedNew.Openings.Add((Opening)listView2.Items[guidIndexImported[item.GUID]].Tag);
                        listView2.Items[guidIndexImported[item.GUID]].BackColor = System.Drawing.Color.LightGreen;
                    }

                    if (GUIDIndexProjects.ContainsKey(item.GUID))
                    {
                        ProjectNew.Openings.Add((Opening)listView1.Items[GUIDIndexProjects[item.GUID]].Tag);
                        listView1.Items[GUIDIndexProjects[item.GUID]].BackColor = System.Drawing.Color.LightGreen;
                    }
                }

                // Runs last, so its red background, white text and bold font override any earlier
                // colour for the same GUID.
                foreach (Opening item in Comparer.RemovedOpenings)
                {
                    if (guidIndexImported.ContainsKey(item.GUID))
                    {
                        ImportedRemoved.Openings.Add((Opening)listView2.Items[guidIndexImported[item.GUID]].Tag);
                        listView2.Items[guidIndexImported[item.GUID]].BackColor = System.Drawing.Color.Red;
                        listView2.Items[guidIndexImported[item.GUID]].ForeColor = System.Drawing.Color.White;
                        // Builds a bold copy of the row's current font, so the row keeps its font
                        // family and size.
                        listView2.Items[guidIndexImported[item.GUID]].Font = new System.Drawing.Font(listView2.Items[guidIndexImported[item.GUID]].Font, FontStyle.Bold);
                    }
                    if (GUIDIndexProjects.ContainsKey(item.GUID))
                    {
                        ProjectRemoved.Openings.Add((Opening)listView1.Items[GUIDIndexProjects[item.GUID]].Tag);
                        listView1.Items[GUIDIndexProjects[item.GUID]].BackColor = System.Drawing.Color.Red;
                        listView1.Items[GUIDIndexProjects[item.GUID]].ForeColor = System.Drawing.Color.White;
                        listView1.Items[GUIDIndexProjects[item.GUID]].Font = new System.Drawing.Font(listView1.Items[GUIDIndexProjects[item.GUID]].Font, FontStyle.Bold);
                    }
                }

                DifferencesExist = true;
            }
        }

        #region Populate ListView(s)
        /// <summary>
        /// Fills a list with one ListViewGroup per key of openingsDoc.Groups, treating each key as
        /// a Revit element unique id. A key that resolves to a model group gets a header with the
        /// group name, the level name when the level resolves, and the unique id, for example Bath
        /// (Level 1) [abc]; any other key is shown as it is. With no groups, it falls back to
        /// PopulateListViewItems. Errors are logged and stop filling early.
        /// </summary>
        internal static void PopulateListViewItemsWithRevitGroups(UIDocument revitDoc, ListView lv, OpeningsDocument openingsDoc, out Dictionary<string, int> guidIndex)
        {
            guidIndex = new Dictionary<string, int>();
            try
            {
                lv.Items.Clear();
                lv.Groups.Clear();

                // A null document or null opening list leaves both the list and guidIndex empty.
                if (openingsDoc != null && openingsDoc.Openings != null)
                {
                    ListViewGroup currentGroup = null;
                    List<string> groupName = new List<string>();
                    Boolean addGroup = false;
                    if (openingsDoc.Groups.Count > 0)
                    {
                        foreach (var openingGroup in openingsDoc.Groups)
                        {
                            foreach (Opening item in openingGroup.Value)
                            {
                                addGroup = false;
                                // groupName tracks keys already seen. Only the first opening under
                                // a key builds a new ListViewGroup; later ones fetch it from
                                // lv.Groups by key.
                                if (!groupName.Contains(openingGroup.Key))
                                {
                                    groupName.Add(openingGroup.Key);
                                    addGroup = true;
                                }

                                if (addGroup)
                                {
                                    // GetElement with a string looks the element up by unique id;
                                    // a key that is not a model group yields null here.
                                    Autodesk.Revit.DB.Group g = revitDoc.Document.GetElement(openingGroup.Key) as Autodesk.Revit.DB.Group;
                                    if (g != null)
                                    {
                                        Level lvl = revitDoc.Document.GetElement(g.LevelId) as Level;
                                        if (lvl != null)
                                        {
                                            currentGroup = new ListViewGroup(openingGroup.Key, string.Format("{0} ({1}) [{2}]", g.Name, lvl.Name, g.UniqueId));
                                        }
                                        else
                                        {
                                            currentGroup = new ListViewGroup(openingGroup.Key, string.Format("{0} [{1}]", g.Name, g.UniqueId));
                                        }
                                    }
                                    else
                                    {
                                        currentGroup = new ListViewGroup(openingGroup.Key, openingGroup.Key);
                                    }
                                }
                                else
                                {
                                    // This lookup finds the group only after it has been attached
                                    // to the list, which happens when its first row is added
                                    // below.
                                    currentGroup = lv.Groups[openingGroup.Key];
                                }

                                // A row needs a non-empty GUID, and a GUID already listed is
                                // skipped, so the first occurrence wins and each GUID maps to
                                // exactly one row.
                                if (!string.IsNullOrEmpty(item.GUID) && !guidIndex.ContainsKey(item.GUID))
                                {
                                    // Columns follow the headers: Mark, Type Mark, From Room, To
                                    // Room, Level, Door Material, then Width, Height, Thickness
                                    // and Area. Missing rooms, level or measurements give empty
                                    // cells, so the later columns stay aligned.
                                    ListViewItem lvi = new ListViewItem(item.Mark);
                                    lvi.SubItems.Add(item.TypeMark);

                                    if (item.FromRoom != null)
                                    {
                                        lvi.SubItems.Add(item.FromRoom.Name);
                                    }
                                    else
                                    {
                                        lvi.SubItems.Add(string.Empty);
                                    }

                                    if (item.ToRoom != null)
                                    {
                                        lvi.SubItems.Add(item.ToRoom.Name);
                                    }
                                    else
                                    {
                                        lvi.SubItems.Add(string.Empty);
                                    }

                                    if (item.DoorLevel != null)
                                    {
                                        lvi.SubItems.Add(item.DoorLevel.Name);
                                    }
                                    else
                                    {
                                        lvi.SubItems.Add(string.Empty);
                                    }

                                    lvi.SubItems.Add(item.GetMaterials());

                                    if (item.Measurements != null)
                                    {
                                        lvi.SubItems.Add(item.Measurements.Width.ToString());
                                        lvi.SubItems.Add(item.Measurements.Height.ToString());
                                        lvi.SubItems.Add(item.Measurements.Thickness.ToString());
                                        lvi.SubItems.Add(item.Measurements.Area.ToString());
                                    }
                                    else
                                    {
                                        lvi.SubItems.Add(string.Empty);
                                        lvi.SubItems.Add(string.Empty);
                                        lvi.SubItems.Add(string.Empty);
                                        lvi.SubItems.Add(string.Empty);
                                    }

                                    // Tag carries the Opening itself; ShowImportedOpenings and the
                                    // selection handler read it back by casting.
                                    lvi.Tag = item;
                                    currentGroup.Items.Add(lvi);
                                    // Add returns the inserted item, whose Index is the row
                                    // position used for shading and for guidIndex.
                                    lvi = lv.Items.Add(lvi);

                                    // Even rows get a light grey background, so rows 0, 2 and 4
                                    // are shaded while rows 1 and 3 are not.
                                    if (lvi.Index % 2 == 0)
                                    {
                                        lvi.BackColor = Color.FromArgb(237, 237, 235);
                                    }

                                    // The group is attached on the first row actually added for
                                    // its key, so a key whose openings all lack GUIDs never
                                    // appears in the list.
                                    if (addGroup)
                                    {
                                        lv.Groups.Add(currentGroup);
                                    }

                                    lvi.Group = currentGroup;

                                    // Index is read after insertion; with three rows added so far,
                                    // the third GUID maps to 2.
                                    guidIndex.Add(item.GUID, lvi.Index);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without groups, rows are grouped by category using the default def key
                        // prefix.
                        PopulateListViewItems(lv, openingsDoc, out guidIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than rethrown, so the caller still receives the
                // guidIndex entries added before the failure.
                RevitLogger.LogError(ex.Message);
                RevitLogger.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Groups rows by Revit model group name rather than by group instance. Each key of
        /// openingsDoc.Groups is resolved as a unique id; instances sharing a name are collected
        /// together, and only the first instance's openings are listed, under a header giving the
        /// instance count. Keys that do not resolve pool their openings under No Group. A document
        /// with no group keys, or whose only key is No Group, is filled by category instead.
        /// </summary>
        internal static void PopulateListViewItemsByRevitGroupName(UIDocument revitDoc, ListView lv, OpeningsDocument openingsDoc, out Dictionary<string, int> guidIndex)
        {
            guidIndex = new Dictionary<string, int>();
            try
            {
                lv.Items.Clear();
                lv.Groups.Clear();

                if (openingsDoc != null && openingsDoc.Openings != null)
                {
                    ListViewGroup currentGroup = null;
                    // Maps a group name to the unique ids of its instances, in the order they were
                    // met.
                    Dictionary<string, List<string>> groupInstances = new Dictionary<string, List<string>>();
                    List<string> groupName = new List<string>();
                    // Maps an instance unique id to its openings. The empty-string key holds every
                    // opening whose key did not resolve to a model group.
                    Dictionary<string, List<Opening>> instanceOpenings = new Dictionary<string, List<Opening>>();
                    Boolean addGroup = false;
                    Boolean hasGroups = openingsDoc.Groups.Count > 0;
                    // A single No Group entry counts as no grouping, so such a document is listed
                    // by category.
                    if (openingsDoc.Groups.Count == 1 && openingsDoc.Groups.ContainsKey("No Group"))
                    {
                        hasGroups = false;
                    }

                    if (!hasGroups)
                    {
                        PopulateListViewItems(lv, openingsDoc, out guidIndex);
                        return;
                    }

                    try
                    {
                        foreach (var openingGroup in openingsDoc.Groups)
                        {
                            Autodesk.Revit.DB.Group g = revitDoc.Document.GetElement(openingGroup.Key) as Autodesk.Revit.DB.Group;
                            if (g == null)
                            {
                                // The No Group entry keeps an empty instance list, and its
                                // openings go under the empty-string key, which is the value
                                // firstInstance keeps below.
                                if (!groupInstances.ContainsKey("No Group"))
                                {
                                    groupInstances.Add("No Group", new List<string>());
                                }

                                if (!instanceOpenings.ContainsKey(string.Empty))
                                {
                                    instanceOpenings.Add(string.Empty, new List<Opening>());
                                }

                                foreach (Opening item in openingGroup.Value)
                                {
                                    instanceOpenings[string.Empty].Add(item);
                                }

                                continue;
                            }

                            // Two instances named Bath with ids A and B leave groupInstances[Bath]
                            // as [A, B] and give instanceOpenings entries for both A and B.
                            if (!groupInstances.ContainsKey(g.Name))
                            {
                                groupInstances.Add(g.Name, new List<string>());
                            }

                            if (!instanceOpenings.ContainsKey(g.UniqueId))
                            {
                                instanceOpenings.Add(g.UniqueId, new List<Opening>());
                            }

                            foreach (Opening item in openingGroup.Value)
                            {
                                instanceOpenings[g.UniqueId].Add(item);
                            }

                            // Added only for groups that resolved, so a header count reflects
                            // model group instances.
                            groupInstances[g.Name].Add(g.UniqueId);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here shows the stack trace, with the message as the caption,
                        // and listing then continues with whatever was collected.
                        MessageBox.Show(ex.StackTrace, ex.Message);
                    }

                    foreach (var groupEntry in groupInstances)
                    {
                        addGroup = false;
                        if (!groupName.Contains(groupEntry.Key))
                        {
                            groupName.Add(groupEntry.Key);
                            addGroup = true;
                        }

                        if (addGroup)
                        {
                            // For the Bath example the header reads Bath (2 instances of group).
                            // The No Group header shows 0 instances because its list stays empty.
                            currentGroup = new ListViewGroup(groupEntry.Key, string.Format("{0} ({1} instances of group)", groupEntry.Key, groupEntry.Value.Count));
                        }
                        else
                        {
                            currentGroup = lv.Groups[groupEntry.Key];
                        }

                        // No Group has no instances, so firstInstance stays the empty string and
                        // picks up the pooled openings.
                        string firstInstance = string.Empty;
                        int instanceCount = groupInstances[groupEntry.Key].Count;
                        if (instanceCount > 0)
                        {
                            firstInstance = groupInstances[groupEntry.Key].First();
                        }

                        // Per-instance details are shown only for No Group or for a group with a
                        // single instance. Otherwise Mark, both rooms and Level read Multiple,
                        // while type mark, materials and measurements come from the first
                        // instance's opening.
                        Boolean showDetails = groupEntry.Key == "No Group" || instanceCount == 1;

                        // Only the first instance's openings are listed, so for Bath the openings
                        // of B get no rows and no guidIndex entries.
                        foreach (Opening item in instanceOpenings[firstInstance])
                        {
                            if (!string.IsNullOrEmpty(item.GUID) && !guidIndex.ContainsKey(item.GUID))
                            {
                                ListViewItem lvi = new ListViewItem(showDetails ? item.Mark : "Multiple");
                                lvi.SubItems.Add(item.TypeMark);

                                if (!showDetails)
                                {
                                    lvi.SubItems.Add("Multiple");
                                }
                                else if (item.FromRoom != null)
                                {
                                    lvi.SubItems.Add(item.FromRoom.Name);
                                }
                                else
                                {
                                    lvi.SubItems.Add(string.Empty);
                                }

                                if (!showDetails)
                                {
                                    lvi.SubItems.Add("Multiple");
                                }
                                else if (item.ToRoom != null)
                                {
                                    lvi.SubItems.Add(item.ToRoom.Name);
                                }
                                else
                                {
                                    lvi.SubItems.Add(string.Empty);
                                }

                                if (!showDetails)
                                {
                                    lvi.SubItems.Add("Multiple");
                                }
                                else if (item.DoorLevel != null)
                                {
                                    lvi.SubItems.Add(item.DoorLevel.Name);
                                }
                                else
                                {
                                    lvi.SubItems.Add(string.Empty);
                                }

                                lvi.SubItems.Add(item.GetMaterials());

                                if (item.Measurements != null)
                                {
                                    lvi.SubItems.Add(item.Measurements.Width.ToString());
                                    lvi.SubItems.Add(item.Measurements.Height.ToString());
                                    lvi.SubItems.Add(item.Measurements.Thickness.ToString());
                                    lvi.SubItems.Add(item.Measurements.Area.ToString());
                                }
                                else
                                {
                                    lvi.SubItems.Add(string.Empty);
                                    lvi.SubItems.Add(string.Empty);
                                    lvi.SubItems.Add(string.Empty);
                                    lvi.SubItems.Add(string.Empty);
                                }

                                lvi.Tag = item;
                                currentGroup.Items.Add(lvi);
                                lvi = lv.Items.Add(lvi);

                                if (lvi.Index % 2 == 0)
                                {
                                    lvi.BackColor = Color.FromArgb(237, 237, 235);
                                }

                                if (addGroup)
                                {
                                    lv.Groups.Add(currentGroup);
                                }

                                lvi.Group = currentGroup;

                                // This is the same GUID map the other fillers build, so the
                                // selection handler can locate these rows.
                                guidIndex.Add(item.GUID, lvi.Index);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.LogError(ex.Message);
                RevitLogger.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Fills a list with one row for each opening whose GUID is non-empty and not yet listed,
        /// grouped by the opening's Category. keyPrefix starts each group's key and headerPrefix
        /// its header text; clearItems and clearGroups let a caller append to rows or groups
        /// already present. guidIndex is always new and maps each added GUID to its row index in
        /// the whole list.
        /// </summary>
        internal static void PopulateListViewItems(ListView lv, OpeningsDocument openingsDoc, out Dictionary<string, int> guidIndex, string keyPrefix = "def", bool clearItems = true, bool clearGroups = true, string headerPrefix = "")
        {
            guidIndex = new Dictionary<string, int>();
            // Read once; when the list shows checkboxes, every added row starts checked.
            bool checkboxes = lv.CheckBoxes;
            try
            {
                if (clearItems)
                {
                    lv.Items.Clear();
                }
                if (clearGroups)
                {
                    lv.Groups.Clear();
                }

                if (openingsDoc != null && openingsDoc.Openings != null)
                {
                    ListViewGroup currentGroup = null;
                    List<string> groupName = new List<string>();
                    Boolean addGroup = false;
                    foreach (Opening item in openingsDoc.Openings)
                    {
                        addGroup = false;
                        // Groups are tracked by header text but fetched by key. For category Doors
                        // with keyPrefix def and an empty headerPrefix, the header is Doors and
                        // the key is defDoors.
                        if (!groupName.Contains(headerPrefix + item.Category))
                        {
                            groupName.Add(headerPrefix + item.Category);
                            addGroup = true;
                        }

                        if (addGroup)
                        {
                            currentGroup = new ListViewGroup(keyPrefix + item.Category, headerPrefix + item.Category);
                        }
                        else
                        {
                            // Retrieves the group that was attached when the first row of this
                            // category was added.
                            currentGroup = lv.Groups[keyPrefix + item.Category];
                        }
                        
                        if (!string.IsNullOrEmpty(item.GUID) && !guidIndex.ContainsKey(item.GUID))
                        {
                            ListViewItem lvi = new ListViewItem(item.Mark);
                            lvi.SubItems.Add(item.TypeMark);

                            if (item.FromRoom != null)
                            {
                                lvi.SubItems.Add(item.FromRoom.Name);
                            }
                            else
                            {
                                lvi.SubItems.Add(string.Empty);
                            }

                            if (item.ToRoom != null)
                            {
                                lvi.SubItems.Add(item.ToRoom.Name);
                            }
                            else
                            {
                                lvi.SubItems.Add(string.Empty);
                            }

                            if (item.DoorLevel != null)
                            {
                                lvi.SubItems.Add(item.DoorLevel.Name);
                            }
                            else
                            {
                                lvi.SubItems.Add(string.Empty);
                            }

                            lvi.SubItems.Add(item.GetMaterials());

                            if (item.Measurements != null)
                            {
                                lvi.SubItems.Add(item.Measurements.Width.ToString());
                                lvi.SubItems.Add(item.Measurements.Height.ToString());
                                lvi.SubItems.Add(item.Measurements.Thickness.ToString());
                                lvi.SubItems.Add(item.Measurements.Area.ToString());
                            }
                            else
                            {
                                lvi.SubItems.Add(string.Empty);
                                lvi.SubItems.Add(string.Empty);
                                lvi.SubItems.Add(string.Empty);
                                lvi.SubItems.Add(string.Empty);
                            }

                            lvi.Tag = item;
                            currentGroup.Items.Add(lvi);
                            // With clearItems false, Index continues after the existing rows, so
                            // the map holds whole-list positions.
                            lvi = lv.Items.Add(lvi);

                            if (lvi.Index % 2 == 0)
                            {
                                lvi.BackColor = Color.FromArgb(237, 237, 235);
                            }

                            if (addGroup)
                            {
                                lv.Groups.Add(currentGroup);
                            }
                            lvi.Group = currentGroup;
                            if (checkboxes)
                            {
                                lvi.Checked = true;
                            }
                            // Repeated GUIDs were filtered out above, so this Add never receives
                            // an existing key.
                            guidIndex.Add(item.GUID, lvi.Index);
                        }
                    }

                    // A second pass reapplies the even-index grey to every row in every group once
                    // all rows are in place. It only sets the colour and never clears it from odd
                    // rows.
                    if (lv.Groups.Count > 0)
                    {
                        foreach (ListViewGroup group in lv.Groups)
                        {
                            if (group.Items.Count > 0)
                            {
                                foreach (ListViewItem item in group.Items)
                                {
                                    if (item.Index % 2 == 0)
                                    {
                                        item.BackColor = Color.FromArgb(237, 237, 235);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.LogError(ex.Message);
                RevitLogger.LogError(ex.StackTrace);
            }
        }
        #endregion

        #region List View Events
        /// <summary>
        /// Handles selection changes for both lists. While differences exist, it shows the
        /// difference lines recorded for the selected row's GUID, or a same-properties message, and
        /// then selects the row with that GUID in the other list.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lv = sender as ListView;
            rtbDifferences.Clear();
            string guid = string.Empty;
            if (this.DifferencesExist)
            {
                // A click that clears the selection leaves the box empty and guid empty, so
                // nothing is mirrored.
                if (lv != null && lv.SelectedItems.Count > 0)
                {
                    Opening op = (Opening)lv.SelectedItems[0].Tag;
                    guid = op.GUID;
                    if (op != null)
                    {
                        // Each recorded line is appended followed by a newline, so two differences
                        // give two lines.
                        if (Comparer.UpdatedDetails.ContainsKey(guid))
                        {
                            foreach (string item in Comparer.UpdatedDetails[guid])
                            {
                                rtbDifferences.Text = rtbDifferences.Text + item + System.Environment.NewLine;
                            }
                        }
                        else
                        {
                            rtbDifferences.Text = "All properties are the same.";
                        }
                    }
                }
            }
            else
            {
                // Without differences, guid stays empty, so the selection is not mirrored either.
                rtbDifferences.Text = "All properties are the same.";
            }

            if (!string.IsNullOrEmpty(guid))
            {
                ListView counterpart = null;
                Dictionary<string, int> counterIndex = null;

                // The lists are told apart by Name; any list not named listView1 is treated as the
                // imported one.
                if (lv.Name.Equals("listView1"))
                {
                    counterpart = this.listView2;
                    counterIndex = this.GUIDIndexImported;
                }
                else
                {
                    counterpart = this.listView1;
                    counterIndex = this.GUIDIndexProjects;
                }

                // A GUID absent from the other list, as after a filter that left it out, leaves
                // that list untouched.
                if (counterIndex.ContainsKey(guid))
                {
                    // The handler is detached while the other list's selection changes. Otherwise
                    // that change would run this handler for the other list and select back in
                    // this one. It is reattached afterwards.
                    counterpart.SelectedIndexChanged -= new System.EventHandler(this.listView1_SelectedIndexChanged);
                    // Clears the other list's earlier selection so that only the matching row ends
                    // up selected, and EnsureVisible scrolls that row into view.
                    counterpart.SelectedItems.Clear();
                    if (!counterpart.Items[counterIndex[guid]].Selected)
                    {
                        counterpart.Items[counterIndex[guid]].Selected = true;
                        counterpart.Items[counterIndex[guid]].EnsureVisible();
                    }

                    counterpart.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
                }
            }
        }
        #endregion

        /// <summary>
        /// The Cancel button has DialogResult Cancel set in InitializeComponent, which closes the
        /// form when it is shown modally; this handler adds no step of its own.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        #region Context Menu Items
        /// <summary>
        /// Rebuilds both lists from the new-opening documents and swaps in their GUID maps, so
        /// cross-selection uses the new row indexes. Fresh rows carry only the alternating shading,
        /// not the outcome colours.
        /// </summary>
        private void displayOnlyNewOpeningsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dictionary<string, int> guidIndexProjects;
            Dictionary<string, int> guidIndexImported;
            PopulateListViewItems(listView1, ProjectNew, out guidIndexProjects, "def");
            PopulateListViewItems(listView2, ImportedNew, out guidIndexImported, "imp");
            this.GUIDIndexProjects = guidIndexProjects;
            this.GUIDIndexImported = guidIndexImported;
        }

        /// <summary>
        /// The same rebuild, using the updated documents.
        /// </summary>
        private void displayOnlyUpdatedOpeningsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dictionary<string, int> guidIndexProjects;
            Dictionary<string, int> guidIndexImported;
            PopulateListViewItems(listView1, ProjectUpdated, out guidIndexProjects, "def");
            PopulateListViewItems(listView2, ImportedUpdated, out guidIndexImported, "imp");
            this.GUIDIndexProjects = guidIndexProjects;
            this.GUIDIndexImported = guidIndexImported;
        }

        /// <summary>
        /// The same rebuild, using the removed documents.
        /// </summary>
        private void displayOnlyRemovedOpeningsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dictionary<string, int> guidIndexProjects;
            Dictionary<string, int> guidIndexImported;
            PopulateListViewItems(listView1, ProjectRemoved, out guidIndexProjects, "def");
            PopulateListViewItems(listView2, ImportedRemoved, out guidIndexImported, "imp");
            this.GUIDIndexProjects = guidIndexProjects;
            this.GUIDIndexImported = guidIndexImported;
        }

        /// <summary>
        /// Shows new, updated and removed openings together by concatenating them, in that order,
        /// into two temporary documents built with the project's details. A GUID present in more
        /// than one set is listed once, at its first position, because the filler skips repeated
        /// GUIDs.
        /// </summary>
        private void displayNewUpdatedRemovedOpeningsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dictionary<string, int> guidIndexProjects;
            Dictionary<string, int> guidIndexImported;

            OpeningsDocument ProjectDisplayDoc = new renrara.Revit.ObjectLibrary.OpeningsDocument(this.RevitDoc, this.ProjectOpenings.ProjectDetails, false);
            OpeningsDocument ImportDisplayDoc = new renrara.Revit.ObjectLibrary.OpeningsDocument(this.RevitDoc, this.ProjectOpenings.ProjectDetails, false);

            // Cleared before filling so that only the three result sets are listed.
            ProjectDisplayDoc.Openings.Clear();
            ProjectDisplayDoc.Openings.AddRange(this.ProjectNew.Openings);
            ProjectDisplayDoc.Openings.AddRange(this.ProjectUpdated.Openings);
            ProjectDisplayDoc.Openings.AddRange(this.ProjectRemoved.Openings);

            ImportDisplayDoc.Openings.Clear();
            ImportDisplayDoc.Openings.AddRange(this.ImportedNew.Openings);
            ImportDisplayDoc.Openings.AddRange(this.ImportedUpdated.Openings);
            ImportDisplayDoc.Openings.AddRange(this.ImportedRemoved.Openings);

            PopulateListViewItems(listView1, ProjectDisplayDoc, out guidIndexProjects, "def");
            PopulateListViewItems(listView2, ImportDisplayDoc, out guidIndexImported, "imp");
            this.GUIDIndexProjects = guidIndexProjects;
            this.GUIDIndexImported = guidIndexImported;
        }
        #endregion

        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the project list and its map first, then reruns ShowImportedOpenings, which
        /// rebuilds the imported list, recompares and recolours both lists. The order matters
        /// because that colouring reads GUIDIndexProjects.
        /// </summary>
        private void displayAllOpeningsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dictionary<string, int> guidIndexProjects;
            PopulateListViewItems(listView1, ProjectOpenings, out guidIndexProjects, "def");
            this.GUIDIndexProjects = guidIndexProjects;
            this.ShowImportedOpenings(ImportedOpenings);
        }

        /// <summary>
        /// Rebuilds the project list from the stored ProjectOpenings and replaces its map. The
        /// imported list is left as it is, and the project rows lose their outcome colours.
        /// </summary>
        private void pbProjectOpenings_Click(object sender, EventArgs e)
        {
            Dictionary<string, int> guidIndexProjects;
            PopulateListViewItems(listView1, ProjectOpenings, out guidIndexProjects, "def");
            this.GUIDIndexProjects = guidIndexProjects;
        }

        /// <summary>
        /// Disposes the designer container, and with it the context menu and tooltip, before the
        /// form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a legend strip on top whose New, Updated and Removed labels use the
        /// row colours, a split container holding the project and imported lists, the difference
        /// box, and the button bar. Both lists share one SelectedIndexChanged handler and the
        /// cmsProject menu, and the imported-list refresh picture is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareOpenings));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rtbDifferences = new System.Windows.Forms.RichTextBox();
            this.cmsProject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.displayAllOpeningsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayOnlyNewOpeningsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayOnlyUpdatedOpeningsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayOnlyRemovedOpeningsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayNewUpdatedRemovedOpeningsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pbProjectOpenings = new System.Windows.Forms.PictureBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.chMark = new System.Windows.Forms.ColumnHeader();
            this.chTypeMark = new System.Windows.Forms.ColumnHeader();
            this.chFromRoom = new System.Windows.Forms.ColumnHeader();
            this.chToRoom = new System.Windows.Forms.ColumnHeader();
            this.chLevel = new System.Windows.Forms.ColumnHeader();
            this.chDoorMaterial = new System.Windows.Forms.ColumnHeader();
            this.chWidth = new System.Windows.Forms.ColumnHeader();
            this.chHeight = new System.Windows.Forms.ColumnHeader();
            this.chThickness = new System.Windows.Forms.ColumnHeader();
            this.chArea = new System.Windows.Forms.ColumnHeader();
            this.lblProjectOpenings = new System.Windows.Forms.Label();
            this.pbImportOpenings = new System.Windows.Forms.PictureBox();
            this.listView2 = new System.Windows.Forms.ListView();
            this.chImportMark = new System.Windows.Forms.ColumnHeader();
            this.chImportTypeMark = new System.Windows.Forms.ColumnHeader();
            this.chImportFromRoom = new System.Windows.Forms.ColumnHeader();
            this.chImportToRoom = new System.Windows.Forms.ColumnHeader();
            this.chImportLevel = new System.Windows.Forms.ColumnHeader();
            this.chImportDoorMaterial = new System.Windows.Forms.ColumnHeader();
            this.chImportWidth = new System.Windows.Forms.ColumnHeader();
            this.chImportHeight = new System.Windows.Forms.ColumnHeader();
            this.chImportThickness = new System.Windows.Forms.ColumnHeader();
            this.chImportArea = new System.Windows.Forms.ColumnHeader();
            this.lblImportOpenings = new System.Windows.Forms.Label();
            this.ttCompare = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.cmsProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbProjectOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImportOpenings)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(957, 72);
            this.panel1.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tableLayoutPanel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(50, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(241, 68);
            this.panel4.TabIndex = 5;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(241, 68);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Red;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(4, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(233, 22);
            this.label3.TabIndex = 2;
            this.label3.Text = "Removed";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Orange;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(233, 22);
            this.label2.TabIndex = 1;
            this.label2.Text = "Updated";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.LightGreen;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(233, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "New";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Left;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 68);
            this.label4.TabIndex = 4;
            this.label4.Text = "Legend:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 548);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(957, 46);
            this.panel2.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::renrara.Revit.Plugin.Properties.Resources.Error_16x16;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(768, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::renrara.Revit.Plugin.Properties.Resources.Default_16x16;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(859, 7);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rtbDifferences);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 448);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(957, 100);
            this.panel3.TabIndex = 6;
            // 
            // rtbDifferences
            // 
            this.rtbDifferences.ContextMenuStrip = this.cmsProject;
            this.rtbDifferences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbDifferences.Location = new System.Drawing.Point(0, 0);
            this.rtbDifferences.Name = "rtbDifferences";
            this.rtbDifferences.ReadOnly = true;
            this.rtbDifferences.Size = new System.Drawing.Size(957, 100);
            this.rtbDifferences.TabIndex = 0;
            this.rtbDifferences.Text = "";
            // 
            // cmsProject
            // 
            this.cmsProject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayAllOpeningsToolStripMenuItem,
            this.displayOnlyNewOpeningsToolStripMenuItem,
            this.displayOnlyUpdatedOpeningsToolStripMenuItem,
            this.displayOnlyRemovedOpeningsToolStripMenuItem,
            this.displayNewUpdatedRemovedOpeningsToolStripMenuItem});
            this.cmsProject.Name = "cmsProject";
            this.cmsProject.Size = new System.Drawing.Size(297, 114);
            // 
            // displayAllOpeningsToolStripMenuItem
            // 
            this.displayAllOpeningsToolStripMenuItem.Name = "displayAllOpeningsToolStripMenuItem";
            this.displayAllOpeningsToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.displayAllOpeningsToolStripMenuItem.Text = "Display all openings";
            this.displayAllOpeningsToolStripMenuItem.Click += new System.EventHandler(this.displayAllOpeningsToolStripMenuItem_Click);
            // 
            // displayOnlyNewOpeningsToolStripMenuItem
            // 
            this.displayOnlyNewOpeningsToolStripMenuItem.BackColor = System.Drawing.Color.LightGreen;
            this.displayOnlyNewOpeningsToolStripMenuItem.Name = "displayOnlyNewOpeningsToolStripMenuItem";
            this.displayOnlyNewOpeningsToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.displayOnlyNewOpeningsToolStripMenuItem.Text = "Display only New openings";
            this.displayOnlyNewOpeningsToolStripMenuItem.Click += new System.EventHandler(this.displayOnlyNewOpeningsToolStripMenuItem_Click);
            // 
            // displayOnlyUpdatedOpeningsToolStripMenuItem
            // 
            this.displayOnlyUpdatedOpeningsToolStripMenuItem.BackColor = System.Drawing.Color.Orange;
            this.displayOnlyUpdatedOpeningsToolStripMenuItem.Name = "displayOnlyUpdatedOpeningsToolStripMenuItem";
            this.displayOnlyUpdatedOpeningsToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.displayOnlyUpdatedOpeningsToolStripMenuItem.Text = "Display only Updated openings";
            this.displayOnlyUpdatedOpeningsToolStripMenuItem.Click += new System.EventHandler(this.displayOnlyUpdatedOpeningsToolStripMenuItem_Click);
            // 
            // displayOnlyRemovedOpeningsToolStripMenuItem
            // 
            this.displayOnlyRemovedOpeningsToolStripMenuItem.BackColor = System.Drawing.Color.Red;
            this.displayOnlyRemovedOpeningsToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.displayOnlyRemovedOpeningsToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.displayOnlyRemovedOpeningsToolStripMenuItem.Name = "displayOnlyRemovedOpeningsToolStripMenuItem";
            this.displayOnlyRemovedOpeningsToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.displayOnlyRemovedOpeningsToolStripMenuItem.Text = "Display only Removed openings";
            this.displayOnlyRemovedOpeningsToolStripMenuItem.Click += new System.EventHandler(this.displayOnlyRemovedOpeningsToolStripMenuItem_Click);
            // 
            // displayNewUpdatedRemovedOpeningsToolStripMenuItem
            // 
            this.displayNewUpdatedRemovedOpeningsToolStripMenuItem.Name = "displayNewUpdatedRemovedOpeningsToolStripMenuItem";
            this.displayNewUpdatedRemovedOpeningsToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.displayNewUpdatedRemovedOpeningsToolStripMenuItem.Text = "Display New/Updated/Removed openings";
            this.displayNewUpdatedRemovedOpeningsToolStripMenuItem.Click += new System.EventHandler(this.displayNewUpdatedRemovedOpeningsToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 72);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pbProjectOpenings);
            this.splitContainer1.Panel1.Controls.Add(this.listView1);
            this.splitContainer1.Panel1.Controls.Add(this.lblProjectOpenings);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pbImportOpenings);
            this.splitContainer1.Panel2.Controls.Add(this.listView2);
            this.splitContainer1.Panel2.Controls.Add(this.lblImportOpenings);
            this.splitContainer1.Size = new System.Drawing.Size(957, 376);
            this.splitContainer1.SplitterDistance = 450;
            this.splitContainer1.TabIndex = 7;
            // 
            // pbProjectOpenings
            // 
            this.pbProjectOpenings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbProjectOpenings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbProjectOpenings.Image = global::renrara.Revit.Plugin.Properties.Resources.RefreshArrow_Blue_16x16;
            this.pbProjectOpenings.Location = new System.Drawing.Point(416, 0);
            this.pbProjectOpenings.Name = "pbProjectOpenings";
            this.pbProjectOpenings.Size = new System.Drawing.Size(32, 23);
            this.pbProjectOpenings.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbProjectOpenings.TabIndex = 2;
            this.pbProjectOpenings.TabStop = false;
            this.ttCompare.SetToolTip(this.pbProjectOpenings, "Refreshes the list of openings from the Project");
            this.pbProjectOpenings.Click += new System.EventHandler(this.pbProjectOpenings_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chMark,
            this.chTypeMark,
            this.chFromRoom,
            this.chToRoom,
            this.chLevel,
            this.chDoorMaterial,
            this.chWidth,
            this.chHeight,
            this.chThickness,
            this.chArea});
            this.listView1.ContextMenuStrip = this.cmsProject;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 23);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(448, 351);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            // 
            // chMark
            // 
            this.chMark.Text = "Mark";
            // 
            // chTypeMark
            // 
            this.chTypeMark.Text = "Type Mark";
            this.chTypeMark.Width = 80;
            // 
            // chFromRoom
            // 
            this.chFromRoom.Text = "From Room";
            this.chFromRoom.Width = 100;
            // 
            // chToRoom
            // 
            this.chToRoom.Text = "To Room";
            this.chToRoom.Width = 100;
            // 
            // chLevel
            // 
            this.chLevel.Text = "Level";
            this.chLevel.Width = 80;
            // 
            // chDoorMaterial
            // 
            this.chDoorMaterial.Text = "Door Material";
            this.chDoorMaterial.Width = 200;
            // 
            // chWidth
            // 
            this.chWidth.Text = "Width";
            this.chWidth.Width = 70;
            // 
            // chHeight
            // 
            this.chHeight.Text = "Height";
            this.chHeight.Width = 70;
            // 
            // chThickness
            // 
            this.chThickness.Text = "Thickness";
            this.chThickness.Width = 70;
            // 
            // chArea
            // 
            this.chArea.Text = "Area";
            this.chArea.Width = 70;
            // 
            // lblProjectOpenings
            // 
            this.lblProjectOpenings.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProjectOpenings.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProjectOpenings.Location = new System.Drawing.Point(0, 0);
            this.lblProjectOpenings.Name = "lblProjectOpenings";
            this.lblProjectOpenings.Size = new System.Drawing.Size(448, 23);
            this.lblProjectOpenings.TabIndex = 0;
            this.lblProjectOpenings.Text = "Project Openings";
            this.lblProjectOpenings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbImportOpenings
            // 
            this.pbImportOpenings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbImportOpenings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbImportOpenings.Image = global::renrara.Revit.Plugin.Properties.Resources.RefreshArrow_Blue_16x16;
            this.pbImportOpenings.Location = new System.Drawing.Point(470, 0);
            this.pbImportOpenings.Name = "pbImportOpenings";
            this.pbImportOpenings.Size = new System.Drawing.Size(32, 23);
            this.pbImportOpenings.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbImportOpenings.TabIndex = 3;
            this.pbImportOpenings.TabStop = false;
            this.ttCompare.SetToolTip(this.pbImportOpenings, "Refreshes the list of openings imported");
            this.pbImportOpenings.Visible = false;
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chImportMark,
            this.chImportTypeMark,
            this.chImportFromRoom,
            this.chImportToRoom,
            this.chImportLevel,
            this.chImportDoorMaterial,
            this.chImportWidth,
            this.chImportHeight,
            this.chImportThickness,
            this.chImportArea});
            this.listView2.ContextMenuStrip = this.cmsProject;
            this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView2.FullRowSelect = true;
            this.listView2.HideSelection = false;
            this.listView2.Location = new System.Drawing.Point(0, 23);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(501, 351);
            this.listView2.TabIndex = 2;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // chImportMark
            // 
            this.chImportMark.Text = "Mark";
            // 
            // chImportTypeMark
            // 
            this.chImportTypeMark.Text = "Type Mark";
            this.chImportTypeMark.Width = 80;
            // 
            // chImportFromRoom
            // 
            this.chImportFromRoom.Text = "From Room";
            this.chImportFromRoom.Width = 100;
            // 
            // chImportToRoom
            // 
            this.chImportToRoom.Text = "To Room";
            this.chImportToRoom.Width = 100;
            // 
            // chImportLevel
            // 
            this.chImportLevel.Text = "Level";
            this.chImportLevel.Width = 80;
            // 
            // chImportDoorMaterial
            // 
            this.chImportDoorMaterial.Text = "Door Material";
            this.chImportDoorMaterial.Width = 200;
            // 
            // chImportWidth
            // 
            this.chImportWidth.Text = "Width";
            this.chImportWidth.Width = 70;
            // 
            // chImportHeight
            // 
            this.chImportHeight.Text = "Height";
            this.chImportHeight.Width = 70;
            // 
            // chImportThickness
            // 
            this.chImportThickness.Text = "Thickness";
            this.chImportThickness.Width = 70;
            // 
            // chImportArea
            // 
            this.chImportArea.Text = "Area";
            this.chImportArea.Width = 70;
            // 
            // lblImportOpenings
            // 
            this.lblImportOpenings.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblImportOpenings.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportOpenings.Location = new System.Drawing.Point(0, 0);
            this.lblImportOpenings.Name = "lblImportOpenings";
            this.lblImportOpenings.Size = new System.Drawing.Size(501, 23);
            this.lblImportOpenings.TabIndex = 1;
            this.lblImportOpenings.Text = "Import Openings";
            this.lblImportOpenings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ttCompare
            // 
            this.ttCompare.IsBalloon = true;
            this.ttCompare.ShowAlways = true;
            this.ttCompare.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttCompare.ToolTipTitle = "Compare Openings Help";
            // 
            // CompareOpenings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(957, 594);
            this.ContextMenuStrip = this.cmsProject;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("CompareOpenings.IconOptions.Icon")));
            this.Name = "CompareOpenings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Compare Openings";
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.cmsProject.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbProjectOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImportOpenings)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
