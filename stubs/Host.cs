// Plain stand-in for the CAD host: the members the plug-in calls, and the start that loads it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CamBam.CAD;
using CamBam.Geom;

namespace CamBam.Editor.RenderElements { }

namespace CamBam
{
  public static class ThisApplication
  {
    public static void AddLogMessage(string message) { Console.WriteLine(message); }

    public static void MsgBox(string message) { MessageBox.Show(message); }
  }
}

namespace CamBam.Geom
{
  public class Point3F
  {
    public double X, Y, Z;

    // Exactly three numbers separated by commas or white space, else FormatException
    public static Point3F Parse(string text)
    {
      double[] n = text.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
        .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
      if (n.Length != 3) throw new FormatException("Not a 3D point: '" + text + "'");
      return new Point3F { X = n[0], Y = n[1], Z = n[2] };
    }
  }
}

namespace CamBam.CAD
{
  public class Polyline : List<Point3F> { }

  public class CADFile : List<Polyline> { }
}

namespace CamBam.UI
{
  public class UIMenus { public MenuItem mnuPlugins = new MenuItem("Plugins"); }

  // The host's main window: the Plugins menu, the drawing and its view
  public class CamBamUI : Form
  {
    public UIMenus Menus = new UIMenus();
    public CADFile CADFile = new CADFile();
    public Control CADFileView = new Control { Dock = DockStyle.Fill };

    public CamBamUI()
    {
      Menu = new MainMenu(new[] { Menus.mnuPlugins });
      CADFileView.Paint += (s, e) =>
      {
        foreach (Polyline pl in CADFile.Where(pl => pl.Count > 1))
          e.Graphics.DrawLines(Pens.Black, pl.Select(p => new PointF((float)p.X, (float)p.Y)).ToArray());
      };
      Controls.Add(CADFileView);
    }

    [STAThread]
    static void Main()
    {
      CamBamUI ui = new CamBamUI();
      PointCloudPlugin.PointCloudReader.InitPlugin(ui);
      Application.Run(ui);
    }
  }
}
