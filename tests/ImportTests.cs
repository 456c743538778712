/*
 * Exercises the point-cloud import the way a user would: each test builds a host window, loads the
 * plug-in, clicks its Plugins menu entry, and lets a timer answer the file dialog before checking
 * the drawing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CamBam.UI;
using PointCloudPlugin;
using Xunit;

public class ImportTests
{
  static IEnumerable<Control> All(Control c) =>
    c.Controls.Cast<Control>().SelectMany(x => All(x).Prepend(x));

  // As the host loads the plug-in; the timer answers the Open dialog
  static CamBamUI Import(string path, string button)
  {
    CamBamUI ui = new CamBamUI();
    PointCloudReader.InitPlugin(ui);
    var timer = new Timer();
    timer.Tick += (s, e) =>
    {
      timer.Stop();
      // Takes the last open form to be the dialog.
      var dialog = All(Application.OpenForms[Application.OpenForms.Count - 1]);
      dialog.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
      // EndsWith also matches a button caption with an accelerator prefix, such as "&Open".
      dialog.OfType<Button>().First(b => b.Text.EndsWith(button)).PerformClick();
    };
    timer.Start();
    ui.Menus.mnuPlugins.MenuItems.Cast<MenuItem>().First(m => m.Text == "Point Cloud Reader").PerformClick();
    return ui;
  }

  [Fact]
  public void ImportsTheGoodLinesInOrder()
  {
    string path = Path.GetTempFileName();
    File.WriteAllText(path, "1,2,3\n-4.5 5\t6\n\nnot a point\n7, 8, 9.25\n");
    var points = Import(path, "Open").CADFile.Single().Select(p => new[] { p.X, p.Y, p.Z });
    // Blank and unparsable lines are expected to be dropped, and the remaining points kept in
    // order in one polyline.
    Assert.Equal(new[] { new[] { 1.0, 2, 3 }, new[] { -4.5, 5, 6 }, new[] { 7, 8, 9.25 } }, points);
  }

  [Fact]
  public void CancelLeavesTheDrawingEmpty()
  {
    Assert.Empty(Import(Path.GetTempFileName(), "Cancel").CADFile);
  }
}
