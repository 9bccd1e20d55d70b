// Stands in for the chart host: the interfaces and small types through which the chart and its extensions meet.
using System;
using System.Drawing;
using System.IO;

namespace DravoTec.WinForms.Internal
{
	/// <summary>The chart as its extensions see it.</summary>
	public interface IContainerX
	{
		object Window { get; }
		Rectangle PlotArea { get; }
		CommandCollection Commands { get; }
		bool SolveAttach(AttachOperation op, ref int x, ref int y, ref double vx, ref double vy);
		void Invalidate(Rectangle r);
		Graphics CreateGraphics();
		Color[] GetPaletteColors();
		Font DefaultFont();
		IPersistBase CreateBinaryWriter(Stream s);
		IPersistBase CreateBinaryReader(Stream s);
		void AddBar(ToolBar bar, bool b);
		void RemoveBar(ToolBar bar);
		LicenseTypes CheckExtension(string name, out string message);
		AttributesBase GetAttributesBase(int series, int point, DravoTec.WinForms.PointAttributes defaults);
	}

	/// <summary>Marks the object that links are resolved against (the chart).</summary>
	public interface ILinkHost
	{
	}

	/// <summary>An extension that links itself to a chart.</summary>
	public interface ILinkedExtension
	{
		DravoTec.WinForms.Chart Chart { get; set; }
	}

	/// <summary>An extension the chart attaches (Attach(null) detaches it).</summary>
	public interface IExtensionX
	{
		bool Attach(IContainerX container);
		ExtensionInfo ExtensionInfo { get; }
		bool InitializeCommands(CommandCollection commands);
		IUIObject GetUIObjectFromString(string[] tokens);
	}

	/// <summary>An extension that paints before and after the chart's plot area.</summary>
	public interface IPaintX
	{
		void PaintBefore(IGraphicsEx gx, Rectangle rc, bool skipHandles, int logX, int logY);
		void PaintAfter(IGraphicsEx gx, Rectangle rc, bool skipHandles, int logX, int logY);
	}

	public class ExtensionInfo
	{
		public string Name;
		public int Version;
		public string SelectChartGallery;
		public System.Collections.Specialized.StringDictionary ActionMap;
	}

	/// <summary>TranslateToAbsoluteValue: pixel to chart values; TranslateToRelativeValue: chart values to pixel.</summary>
	public enum AttachOperation
	{
		TranslateToAbsoluteValue,
		TranslateToRelativeValue
	}

	public enum ContextTarget
	{
		None
	}

	public interface IHitTestElement
	{
		HitType HitType { get; }
		object ContextData { get; }
	}

	public interface IUIObject : IHitTestElement
	{
		object GetValue(UIValue e);
		int GetCommandMenu();
		string GetString(UIString s);
		bool MouseTrack(int x, int y);
		void OnCommandEvent(object sender, CommandsEventArgs args, ref bool handled);
	}

	public enum HitType
	{
		None,
		Annotation,
		Element,
		Point,
		ScrollBar
	}

	public enum UIValue
	{
		PostBackLinking,
		AnnotationPtr,
		Map,
		Point,
		Series,
		Link,
		Color,
		TextColor,
		Container
	}

	public enum UIString
	{
		Title,
		Name,
		ToolTip,
		Id
	}

	/// <summary>A hyperlink attached to a chart element.</summary>
	public class Link : IPersistable
	{
		private object owner;
		private ILinkHost host;
		public bool PostBack;
		public string Url;
		public string Target;

		public void Init(object owner, ILinkHost host, bool postBack)
		{
			Init(owner, host);
			PostBack = postBack;
		}

		public void Init(object owner, ILinkHost host)
		{
			this.owner = owner;
			this.host = host;
		}

		void IPersistable.Serialize(bool saving, IPersistBase pers)
		{
			pers.Serialize("PostBack", ref PostBack, false);
		}
	}
}
