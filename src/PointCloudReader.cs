/*
 * Adds a plugin menu entry that asks for a text file and reads it line by line, parsing each line
 * into a 3D point appended to a single polyline. Unparsable lines are logged and skipped, then the
 * polyline is added to the current drawing and the view redrawn. InitPlugin must run before any
 * click, since the handler uses the UI it stores.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using CamBam;
using CamBam.Geom;
using CamBam.CAD;
using CamBam.UI;
using System.Drawing.Design;
using CamBam.Editor;
using CamBam.Editor.RenderElements;


namespace PointCloudPlugin
{
  public class PointCloudReader
  {
    /// <summary>
    /// Read by the click handler to reach the current CAD file and view.
    /// </summary>
    static CamBamUI _cbui;

    public static void InitPlugin(CamBamUI ui)
    {
      MenuItem mi = new MenuItem();
      mi.Text = "Point Cloud Reader";
      mi.Click += new EventHandler(PointCloudReader_Click);
      ui.Menus.mnuPlugins.MenuItems.Add(mi);
      _cbui = ui;
    }

    public static void PointCloudReader_Click(object sender, EventArgs e)
    {
        OpenFileDialog ofd = new OpenFileDialog();
        ofd.Filter = "Triplet Files (*.txt; *.raw)|*.txt;*.raw|all files|*.*";
        ofd.DefaultExt = "txt";

        if (ofd.ShowDialog() != DialogResult.OK) return;

        // Create polyline
        Polyline pl = new Polyline();

        try
        {
            // Open the file
            using (StreamReader sr = new StreamReader(ofd.FileName))
            {
                while (true)
                {
                    string line = sr.ReadLine();
                    if (line == null) break; // Eof

                    // Catching per line keeps one bad line from ending the import.
                    try
                    {
                        // Parse point from text
                        Point3F p = Point3F.Parse(line);

                        // add to polyline
                        pl.Add(p);

                    }
                    catch(Exception exc)
                    {
                        // Log error and continue parsing lines
                        ThisApplication.AddLogMessage(exc.Message);
                    }
                }
            }

            // Add the polyline to the current CAD file
            _cbui.CADFile.Add(pl);

            // Redraw
            _cbui.CADFileView.Invalidate();
        }
        catch (Exception exc)
        {
            // Open, read or drawing errors land here, and no parsed points are added.
            ThisApplication.MsgBox(exc.Message);
        }
    }

  }
}
