using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.Plugin.Commands;
using renrara.Revit.Plugin.Forms;
using Xunit;
using Color = System.Drawing.Color;
using Form = System.Windows.Forms.Form;

namespace renrara.Revit.Plugin.Tests
{
    /// <summary>
    /// The door legend sheet and the door cross-section, run as Revit runs the commands, on copies of the sample model.
    /// </summary>
    public class LegendCrossSectionTests
    {
        [Fact]
        public void CreateDoorLegendSheet_PutsALegendRowPerTypeMarkAndADoorSchedule_OnANewSheet_ThenOpensIt()
        {
            using (var model = new TestModel())
            {
                List<string> dialogs = ModalForms.CloseWhile(() => Run(new CreateDoorLegendSheet(), model.Document, out _), out Result first);
                ModalForms.CloseWhile(() => Run(new CreateDoorLegendSheet(), model.Document, out _), out Result second);
                model.Document.Document.Save();

                Assert.Equal(Result.Succeeded, first);
                Assert.Equal(Result.Succeeded, second);
                Assert.Contains(dialogs, text => text.StartsWith("Door Legend – Complete"));
                XElement saved = XElement.Load(model.Path);
                var elements = saved.Element("Elements").Elements("Element").ToList();
                var sheets = elements.Where(e => (string)e.Attribute("class") == "ViewSheet").ToList();
                Assert.Equal(new[] { "DL-01", "DL-01-2" }, sheets.Select(s => (string)s.Attribute("sheetNumber")));
                Assert.All(sheets, s => Assert.Equal("Door Legend", (string)s.Attribute("name")));
                string sheetId = (string)sheets[1].Attribute("id");
                Assert.Equal(sheetId, (string)saved.Attribute("activeViewId"));

                // on the sheet: the door schedule and a viewport of the new legend view
                var onSheet = elements.Where(e => (string)e.Attribute("ownerViewId") == sheetId).ToList();
                string scheduleId = (string)onSheet.Single(e => (string)e.Attribute("class") == "ScheduleSheetInstance").Attribute("viewId");
                Assert.Equal("-2000023", (string)elements.Single(e => (string)e.Attribute("id") == scheduleId).Attribute("scheduleCategory"));
                string legendId = (string)onSheet.Single(e => (string)e.Attribute("class") == "Viewport").Attribute("viewId");
                Assert.Equal("Legend", (string)elements.Single(e => (string)e.Attribute("id") == legendId).Attribute("viewType"));

                // in the legend: the door types D1 (70) and D2 (71), one row each, with their labels
                var inLegend = elements.Where(e => (string)e.Attribute("ownerViewId") == legendId).ToList();
                Assert.Equal(new[] { "70", "71" }, inLegend
                    .Select(e => e.Elements("Parameter").FirstOrDefault(p => (string)p.Attribute("builtIn") == "LEGEND_COMPONENT"))
                    .Where(p => p != null).Select(p => (string)p.Attribute("value")));
                Assert.Equal(new[] { "D1  |  Single-Flush : 900 x 2100  900 \u00d7 2100 mm", "D2  |  Double-Flush : 1800 x 2100  1800 \u00d7 2100 mm" },
                    inLegend.Where(e => (string)e.Attribute("class") == "TextNote").Select(e => (string)e.Attribute("text")));
            }
        }

        [Fact]
        public void CreateDoorLegendSheet_WithoutALegendView_ExplainsTheSetupAndCancels()
        {
            using (var model = new TestModel(withoutLegend: true))
            {
                List<string> dialogs = ModalForms.CloseWhile(() => Run(new CreateDoorLegendSheet(), model.Document, out _), out Result result);

                Assert.Equal(Result.Cancelled, result);
                Assert.Equal("Door Legend – Setup Required", Assert.Single(dialogs).Split(':')[0]);
                Assert.Empty(new FilteredElementCollector(model.Document.Document).OfClass(typeof(ViewSheet)).ToElements());
            }
        }

        [Fact]
        public void DoorCrossSection_ListsTheDoors_AndDrawsTheChosenDoorsOpeningThroughItsWall()
        {
            using (var model = new TestModel())
            {
                var drawn = new Dictionary<string, (int Opening, int Wall)>();
                var listed = new List<string>();
                ModalForms.CloseWhile(() => Run(new DoorCrossSection(), model.Document, out _), out Result result, form =>
                {
                    var crossSection = (DoorCrossSectionForm)form;
                    var list = (ListBox)form.Controls.Find("lbDoors", true)[0];
                    listed.AddRange(list.Items.Cast<string>());
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        list.SelectedIndex = i;
                        drawn[crossSection.SelectedDoor.Mark] = Measure((Panel)form.Controls.Find("pnlDrawing", true)[0]);
                    }
                });

                Assert.Equal(Result.Succeeded, result);
                Assert.Equal(new[] { "D101", "D102", "D201", "D202" }, listed.Select(item => item.Split(' ')[0]));
                Assert.StartsWith("D202   Double-Flush : 1800 x 2100   (Level 2)", listed[3]);
                // D101: 900 mm in the 200 mm wall; D202: 1800 mm in the 100 mm wall (same opening on screen, scaled)
                Assert.InRange(drawn["D101"].Wall * 900.0 / drawn["D101"].Opening, 180, 220);
                Assert.InRange(drawn["D202"].Wall * 1800.0 / drawn["D202"].Opening, 80, 120);
            }
        }

        /// <summary>
        /// The opening (the gap between the two wall pieces on the wall's middle row) and the wall's drawn thickness, in pixels.
        /// </summary>
        private static (int Opening, int Wall) Measure(Panel drawing)
        {
            using (var bitmap = new Bitmap(drawing.Width, drawing.Height))
            {
                drawing.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                Func<int, int, bool> ink = (x, y) => { Color c = bitmap.GetPixel(x, y); return c.R < 250 || c.G < 250 || c.B < 250; };
                int x0 = Enumerable.Range(0, bitmap.Width).First(x => Enumerable.Range(0, bitmap.Height - 60).Any(y => ink(x, y)));
                var column = Enumerable.Range(0, bitmap.Height - 60).Where(y => ink(x0 + 3, y)).ToList();
                int middle = (column.First() + column.Last()) / 2;
                int wallEnd = Enumerable.Range(x0, bitmap.Width - x0).First(x => !ink(x, middle));
                int nextWall = Enumerable.Range(wallEnd, bitmap.Width - wallEnd).First(x => ink(x, middle));
                return (nextWall - wallEnd + 1, column.Last() - column.First());
            }
        }

        internal static Result Run(IExternalCommand command, UIDocument document, out string message)
        {
            message = string.Empty;
            return command.Execute(new ExternalCommandData(document.Application), ref message, new ElementSet());
        }
    }

    /// <summary>
    /// A copy of the Revit stand-in's sample model (with its link), opened; deleted afterwards.
    /// </summary>
    internal sealed class TestModel : IDisposable
    {
        private readonly string folder;

        public TestModel(bool withoutLegend = false)
        {
            folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "renrara-004-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Path = System.IO.Path.Combine(folder, "SampleModel.xml");
            XElement sample = XElement.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "SampleModel.xml"));
            if (withoutLegend)
                sample.Element("Elements").Elements("Element").Where(e => (string)e.Attribute("viewType") == "Legend" || (string)e.Attribute("category") == "OST_LegendComponents").Remove();
            sample.Save(Path);
            File.Copy(System.IO.Path.Combine(AppContext.BaseDirectory, "SampleLink.xml"), System.IO.Path.Combine(folder, "SampleLink.xml"));
            Document = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2025.0")).OpenAndActivateDocument(Path);
        }

        public string Path { get; }
        public UIDocument Document { get; }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// Runs a command that shows modal windows (its forms, TaskDialogs as message boxes) and closes each window this thread
    /// shows, as a user would, after handing it to <c>inspect</c>; returns "title: text" of each window closed.
    /// </summary>
    internal static class ModalForms
    {
        public static List<string> CloseWhile(Func<Result> run, out Result result, Action<Form> inspect = null)
        {
            var closed = new List<string>();
            Exception failed = null;
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !f.InvokeRequired).ToList())
                    {
                        timer.Stop();
                        try
                        {
                            inspect?.Invoke(form);
                        }
                        catch (Exception ex)
                        {
                            failed = failed ?? ex;
                        }
                        finally
                        {
                            closed.Add(form.Text + ": " + string.Join(" ", Texts(form)));
                            form.Close();
                            timer.Start();
                        }
                    }
                };
                timer.Start();
                result = run();
            }
            if (failed != null)
                throw new InvalidOperationException("Inspecting a window failed", failed);
            return closed;
        }

        private static IEnumerable<string> Texts(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(Texts(c))).Where(t => !string.IsNullOrEmpty(t));
        }
    }
}
