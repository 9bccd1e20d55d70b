using System;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// What a point hits on an annotation object. The low four bits index the list's cursor table
	/// (0 arrow, 1 move, 2 size WE, 3 size NS, 4 size NWSE, 5 size NESW, 6 cross, 7 I-beam).
	/// </summary>
	[Flags]
	public enum HitFlag
	{
		NoHit = 0,
		CursorMove = 1,
		CursorSizeWE = 2,
		CursorSizeNS = 3,
		CursorSizeNWSE = 4,
		CursorSizeNESW = 5,
		Select = 32,
		HitObject = Select,
		HitHandle = 64,
		Tool = HitHandle,
		SizeLeft = 256,
		SizeRight = 512,
		SizeUp = 1024,
		SizeDown = 2048,
		SizeTopLeft = SizeLeft | SizeUp,
		Begin = SizeLeft | SizeUp,
		End = SizeRight | SizeDown,
		Move = 4096,
		MoveObject = Move,
		ModifyObject = 8192,
		Modify = ModifyObject,
		Activate = 16384,
		SingleClick = Select | Activate | 7,
		Multi = 32768,
		Capture = 65536
	}

	/// <summary>What the user may do with an object: move (and resize) it, and modify (and edit) it.</summary>
	[Flags]
	public enum AnnotationFlags
	{
		AllowMove = 1,
		AllowModify = 2,
		Move = AllowMove,
		Sizable = AllowMove,
		Resize = AllowMove,
		EditText = AllowModify
	}

	/// <summary>How an object follows the chart: not at all, by one point, or by its four edges.</summary>
	public enum AttachMode
	{
		None = 0,
		Point = 1,
		Elastic = 2
	}

	public enum StdAttr
	{
		Color,
		Border,
		BorderColor,
		BorderWidth,
		BorderStyle,
		Attach,
		Pattern,
		Visible,
		Enable,
		Link
	}

	public enum AnnCommandID
	{
		FirstCommand = 25856,
		NewRectangle,
		NewCircle,
		NewArrow,
		NewArc,
		NewPicture,
		NewText,
		NewBalloon,
		NewPolygon,
		FillColor,
		BorderColor,
		Cut,
		Copy,
		Paste,
		BringToFront,
		SendToBack,
		Group,
		Ungroup,
		FlipVertical,
		FlipHorizontal,
		RotateRight,
		RotateLeft,
		Attach,
		Detach,
		AttachCenter,
		AttachElastic,
		Lock,
		Delete,
		Object,
		BorderWidth,
		BorderStyle,
		ChangeFont,
		LoadPicture
	}

	public enum BalloonTailCorner
	{
		TopLeft = 0,
		TopRight = 1,
		BottomRight = 2,
		BottomLeft = 3
	}

	public enum AnnImageMode
	{
		Original = 0,
		Stretch,
		Tile
	}

	public enum AnnObjCustCmd
	{
		None
	}
}
