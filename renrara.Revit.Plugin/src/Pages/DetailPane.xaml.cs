/*
 * Shows details of a selected door element in a WPF page hosted as a Revit dockable pane: its
 * mark, type mark, rooms, level and category, plus its assigned hardware with item count and total
 * price. SetData checks the document, project and element and confirms the element's category id
 * is one of the project's door categories. It then fills the labels from the Opening property and,
 * if the project has hardware sets, fetches the latest hardware document and hands it to
 * DisplayHardware. ResetData restores placeholders whenever a check fails. Hardware rows open in
 * one shared ProductDetails form, and every entry point logs exceptions instead of letting them
 * escape to Revit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using System.Windows;
using System.Windows.Controls;
using renrara.Revit.ObjectLite;
using Hardware = renrara.Revit.ObjectLite.Hardware;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Pages
{
    public partial class DetailPane : Page, IDockablePaneProvider
    {
        /// <summary>
        /// The single ProductDetails form shared by both list handlers; null means no form is open,
        /// and it goes back to null when the form closes.
        /// </summary>
        ProductDetails productDetails;

        public DetailPane()
        {
            this.InitializeComponent();
        }

        internal Project ProjectDetails { get; set; }
        internal Opening Opening { get; set; }
        internal OpeningsDocument LatestDocument { get; set; }

        public UIDocument Doc { get; set; }
        public Autodesk.Revit.DB.Element Element { get; set; }

        internal Hardware.HardwareDocument LatestHardware { get; set; }

        #region IDockablePaneProvider

        /// <summary>
        /// Revit calls this when the pane is registered; it hands over this page as the pane
        /// content and docks it as a tab behind the Properties palette.
        /// </summary>
        public void SetupDockablePane(DockablePaneProviderData data)
        {
            try
            {
                data.FrameworkElement = this as System.Windows.FrameworkElement;

                data.InitialState = new Autodesk.Revit.UI.DockablePaneState();
                data.InitialState.DockPosition = Autodesk.Revit.UI.DockPosition.Tabbed;
                data.InitialState.TabBehind = Autodesk.Revit.UI.DockablePanes.BuiltInDockablePanes.PropertiesPalette;
            }
            catch (Exception ex) { RevitLogger.Log("DetailPane - SetupDockablePane()", ex); }
        }

        #endregion

        /// <summary>
        /// Puts back placeholder text, zeroes the count and price, and empties the hardware list;
        /// SetData calls it whenever an input check fails.
        /// </summary>
        public void ResetData()
        {
            try
            {
                lblMark.Content = "...";
                lblTypeMark.Content = "...";
                lblFromRoom.Content = "...";
                lblToRoom.Content = "...";
                lblLevel.Content = "...";
                lblCategory.Content = "...";
                lblTotalPrice.Content = "0.00";
                lblNumberProducts.Content = "0";
                lvHardwareSet.ItemsSource = null;
            }
            catch (Exception ex) { RevitLogger.Log("DetailPane - ResetData()", ex); }
        }

        /// <summary>
        /// Each failed check resets the pane rather than returning early with stale content, so a
        /// previous element's data is not left on screen.
        /// </summary>
        internal void SetData(UIDocument doc, Project proj, Autodesk.Revit.DB.Element el)
        {
            try
            {
                if (el == null) 
                {
                    ResetData();
                    return;
                }
                if (doc == null)
                {
                    ResetData();
                    return;
                }
                if (proj == null)
                {
                    ResetData();
                    return;
                }

                // ProjectDetails is stored before the category check, so a non-door element still
                // updates the project later passed to ProductDetails.
                ProjectDetails = proj;

                bool isFound = false;
                // Every door category id is compared without stopping early; any single match sets
                // isFound.
                foreach (long cat in proj.DoorCategories)
                {
                    if (el.Category.Id.Value == cat)
                    {
                        isFound = true;
                    }
                }
                if (isFound == false)
                {
                    ResetData();
                    return;
                }

                // Doc and Element are only stored once the element is known to be a door.
                Doc = doc;
                Element = el;

                // Opening is not assigned in this method, so callers must set it before calling
                // SetData or the pane is reset.
                if (this.Opening == null)
                {
                    ResetData();
                    return;
                }

                lblMark.Content = Opening.Mark;
                lblTypeMark.Content = Opening.TypeMark;
                lblFromRoom.Content = Opening.FromRoom.Name;
                lblToRoom.Content = Opening.ToRoom.Name;
                lblLevel.Content = Opening.DoorLevel.Name;
                lblCategory.Content = Opening.Category;

                if (proj.HardwareSets != null && proj.HardwareSets.Count > 0)
                {
                    // The fetched document is kept in LatestHardware before being displayed.
                    var hd = ProjectManagement.GetLatestHardwareDocument(proj);
                    this.LatestHardware = hd;
                    DisplayHardware(hd, Opening);
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("DetailPane - SetData()", ex);
            }
        }

        /// <summary>
        /// Fills in the ListView on the pane with the existing hardware
        /// </summary>
        internal void DisplayHardware(Hardware.HardwareDocument hd, Opening opening)
        {
            try
            {
                // With no opening the method returns before clearing, leaving the list as it was.
                if (opening == null) return;

                // Clearing first means that when no set lists this door, the pane shows an empty
                // list, 0 and 0.00.
                lvHardwareSet.ItemsSource = null;
                lblNumberProducts.Content = "0";
                lblTotalPrice.Content = "0.00";

                int count = 0;
                double totalPrice = 0d;

                // A set matches when its Doors list contains the opening's element id as a string;
                // the break means only the first matching set is shown.
                foreach (Hardware.HardwareSet hs in hd.HardwareSets)
                {
                    if (hs == null) continue;
                    if (hs.Doors.Contains(opening.ElementID.ToString()))
                    {
                        // Entries with an empty Code are collected and removed after the loop so
                        // indexing is not disturbed, and the removal changes the set's own
                        // DoorHardware list. Only coded items are priced: items at 10.5 and 4.25
                        // plus one uncoded item give 2 products and 14.75.
                        List<Hardware.Hardware> to_be_removed = new List<Hardware.Hardware>();
                        for (int i = 0; i < hs.DoorHardware.Count; i++)
                        {
                            if (string.IsNullOrEmpty(hs.DoorHardware[i].Code))
                                to_be_removed.Add(hs.DoorHardware[i]);
                            else
                                totalPrice = totalPrice + hs.DoorHardware[i].Price;
                        }
                        if (to_be_removed.Count > 0)
                        {
                            foreach (Hardware.Hardware h in to_be_removed)
                                hs.DoorHardware.Remove(h);
                        }

                        this.lvHardwareSet.ItemsSource = hs.DoorHardware;

                        count = hs.DoorHardware.Count;
                        lblNumberProducts.Content = count.ToString();
                        // N2 gives two decimals with group separators for the current culture, so
                        // 1234.5 shows as 1,234.50 in an English culture.
                        lblTotalPrice.Content = totalPrice.ToString("N2");

                        break;
                    }
                }
            }
            catch (Exception ex) { RevitLogger.Log("DetailPane - DisplayHardware()", ex); }
        }

        /// <summary>
        /// Only refreshes a form that is already open; a single click never creates one.
        /// </summary>
        private void lvHardwareSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (lvHardwareSet.SelectedItems.Count > 0)
                {
                    // When several rows are selected, only the first is shown.
                    var ws = (Hardware.Hardware)lvHardwareSet.SelectedItems[0];
                    if (ws != null)
                    {
                        if (productDetails != null)
                        {
                            productDetails.DisplayDetails(this.ProjectDetails, ws);
                            productDetails.Show();
                            productDetails.BringToFront();
                        }
                    }
                }
            }
            catch (Exception ex) { RevitLogger.Log("DetailPane - lvHardwareSet_MouseDoubleClick()", ex); }
        }

        private void lvHardwareSet_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (lvHardwareSet.SelectedItems.Count > 0)
                {
                    var ws = (Hardware.Hardware)lvHardwareSet.SelectedItems[0];
                    if (ws != null)
                    {
                        // The form is created on the first double-click and subscribed to
                        // FormClosed so the field is cleared when the user closes it.
                        if (productDetails == null)
                        {
                            productDetails = new ProductDetails(this.ProjectDetails, ws);
                            productDetails.FormClosed += ProductDetails_FormClosed;
                        }
                        productDetails.DisplayDetails(this.ProjectDetails, ws);
                        productDetails.Show();
                    }
                }
            }
            catch (Exception ex) { RevitLogger.Log("DetailPane - lvHardwareSet_MouseDoubleClick()", ex); }
        }

        private void ProductDetails_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Dropping the reference makes the next double-click create a new form rather than
            // reuse a closed one.
            productDetails = null;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
