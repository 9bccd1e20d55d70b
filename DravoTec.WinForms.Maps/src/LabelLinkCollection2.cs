namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Settings of a LabelLinkCollection: b() sorts by SVG text, a(bool) sets that, c() display
	/// texts differ, b(bool) sets that, a() marks the links dirty.
	/// </summary>
	internal interface LabelLinkCollection2
	{
		bool b();
		void a(bool value);
		bool c();
		void b(bool value);
		void a();
	}

	/// <summary>
	/// Gives a label link its owning collection.
	/// </summary>
	internal interface ILabelLinkOwner
	{
		void a(LabelLinkCollection owner);
	}
}
