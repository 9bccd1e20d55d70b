// A chart (the stand-in in stubs/Chart) with an Annotations extension holding a text, a balloon, an arrow
// and a polygon, with the annotation toolbar shown, and a Map, which the licence check refuses. Run: mono AnnotationsExample.exe [picture.png]
// (under Xvfb here: xvfb-run -a mono ...); with a file name it saves the painted chart there and exits.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Maps;

static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		Form form = new Form();
		form.Text = "Annotations";
		form.ClientSize = new Size(640, 420);
		Chart chart = new Chart();
		chart.Dock = DockStyle.Fill;
		form.Controls.Add(chart);

		Annotations annotations = new Annotations();
		chart.Extensions.Add(annotations);

		AnnotationText text = new AnnotationText("Sales peak");
		text.Color = Color.LightYellow;
		text.Left = 80;
		text.Top = 60;
		annotations.List.Add(text);

		AnnotationBalloon balloon = new AnnotationBalloon();
		balloon.Text = "Keep the values\non the chart";
		balloon.Color = Color.White;
		balloon.TailCorner = BalloonTailCorner.BottomLeft;
		balloon.ObjectBounds = new Rectangle(330, 70, 170, 70);
		balloon.Attach(75, 75);
		annotations.List.Add(balloon);

		AnnotationArrow arrow = new AnnotationArrow();
		arrow.ObjectBounds = new Rectangle(120, 110, 120, 120);
		arrow.Border.Color = Color.Red;
		arrow.Border.Width = 2;
		annotations.List.Add(arrow);

		AnnotationPolygon polygon = new AnnotationPolygon(new Point[] { new Point(300, 300), new Point(380, 220), new Point(470, 290), new Point(420, 350) });
		polygon.Color = Color.FromArgb(128, Color.SeaGreen);
		polygon.Border.Color = Color.DarkGreen;
		annotations.List.Add(polygon);

		annotations.ToolBar.Visible = true;

		try
		{
			new Map().Chart = chart;
		}
		catch (LicenseException e)
		{
			Console.WriteLine("Map refused: " + e.Message);
		}
		if (args.Length > 0)
		{
			form.Shown += delegate
			{
				using (Bitmap bmp = new Bitmap(chart.Width, chart.Height))
				{
					chart.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
					bmp.Save(args[0], ImageFormat.Png);
				}
				form.Close();
			};
		}
		Application.Run(form);
	}
}
